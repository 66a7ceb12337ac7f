/*
 * Shows AdMob ads: either an interstitial followed by a three-second wait coroutine, or a banner
 * centred horizontally.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour {

		
	void ShowFullScreenAd(){
		AdMob.showInterstitial();	
		
		StartCoroutine(WaitForAd());

	}
	
	void ShowBannerAd(){
		AdMob.SetLayoutPosition( Gravity.CENTER_HORIZONTAL );
		AdMob.SetBannerPosition( Gravity.CENTER_HORIZONTAL);
		AdMob.startAdMob();

	}
	
	IEnumerator WaitForAd(){
	
		yield return new WaitForSeconds(3);
		
	}

}
