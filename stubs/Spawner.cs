// Stand-in for the Spawner asset: while enabled it puts out copies of its unit, one a frame, at the
// active objects tagged SpawnPoint in turn, until totalUnits are out; RemoveUnit counts one gone.
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject unit;
	public int totalUnits;
	int unitsOut;
	int unitsGone;

	void Update () {
		GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");
		if (unitsOut < totalUnits && spawnPoints.Length > 0) {
			GameObject copy = (GameObject)Instantiate (unit);
			copy.transform.position = spawnPoints [unitsOut % spawnPoints.Length].transform.position;
			unitsOut++;
		}
	}

	public void RemoveUnit () {
		unitsGone++;
		Debug.Log ("Spawner: " + unitsGone + " units gone");
	}
}
