// Stand-in for the Google Analytics plug-in: no network; it only logs the screens it would report.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () { instance = this; }

	public void LogScreen (string title) { Debug.Log ("GoogleAnalytics: screen " + title); }
}
