using UnityEngine;

public class FireButtonScript : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		// The Fire flag in PlayerPrefs resets to 0 on start, and a click sets it to 1.
		PlayerPrefs.SetInt("Fire", 0);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
	void OnClick (){
		
		
		PlayerPrefs.SetInt("Fire", 1);
	
		
			
	}
	
	
}
