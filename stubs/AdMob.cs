// Stand-in for the AdMob plug-in (its AdMob and Gravity classes): no network and no ads; it only
// logs what it would show.
using UnityEngine;

public static class AdMob {
	public static void showInterstitial () { Debug.Log ("AdMob: interstitial"); }
	public static void SetLayoutPosition (int gravity) { Debug.Log ("AdMob: layout position " + gravity); }
	public static void SetBannerPosition (int gravity) { Debug.Log ("AdMob: banner position " + gravity); }
	public static void startAdMob () { Debug.Log ("AdMob: banner"); }
	public static void Hide () { Debug.Log ("AdMob: hide"); }
}

public static class Gravity {
	public const int CENTER_HORIZONTAL = 1;
}
