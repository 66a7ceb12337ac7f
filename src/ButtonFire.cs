/*
 * Each frame looks up the three weapon objects by tag and copies and logs the button rect from the
 * EasyButton component on the same object.
 */
using UnityEngine;

public class ButtonFire : MonoBehaviour {
	
	
	EasyButton EasyButtonScript;
	Rect buttonRectSize;
	GameObject HandGun;
	GameObject AssaultRifle;
	GameObject SniperRifle;
	
	Gesture gesture;

	void Awake () {
		// Update reads from this reference every frame, so an EasyButton must be on this object.
		EasyButtonScript = GetComponent<EasyButton>();
		
		HandGun = GameObject.FindGameObjectWithTag("Deagle");
		

	
	}
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// FindGameObjectWithTag returns null when no active object has the tag, so these fields
		// stay null while that weapon is absent.
		HandGun = GameObject.FindGameObjectWithTag("Deagle");
		AssaultRifle = GameObject.FindGameObjectWithTag("AssaultRifle");
		SniperRifle = GameObject.FindGameObjectWithTag("SniperRifle");
		
		
		buttonRectSize = EasyButtonScript.buttonRectSize;
		
		
		Debug.Log("ButtonFire.CS : buttonRectSize: " + buttonRectSize);
		

		

		
	}
	
	
}
