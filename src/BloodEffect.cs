/*
 * Fades a blood texture from startColor to endColor over duration seconds, drawing it on every GUI
 * pass and switching the sprite object on, then destroys its own object one second after the fade
 * ends.
 */
using UnityEngine;
using System.Collections;

public class BloodEffect : MonoBehaviour {
	
	public Texture bloodTexture;
	public GameObject GOBloodSprite;
	
	public float duration=3f;
	
	public Color startColor;
	public Color endColor;
	
	float t;
	
	
	internal Color currentColor;
	
	// Use this for initialization
		
	void Awake () {
		
	}
	
	
	
	void Start () {
		// Start time of the fade; Update measures elapsed time from here.
		t = Time.time;
		currentColor = startColor;
		Destroy (gameObject, duration + 1);
		
	}
	
	
	void OnGUI(){
			GUI.depth = -1;
		
			GUI.color = currentColor;
		
			GUI.DrawTexture (new Rect (gameObject.transform.position.x, gameObject.transform.position.z, 50, 50), bloodTexture);
			
			GOBloodSprite.SetActive(true);
			
			Debug.Log ("BloodEffect");
			
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp clamps the fraction to 0..1, so with duration 3 the color is halfway at 1.5 s and
		// holds endColor from 3 s until destruction at 4 s.
		currentColor = Color.Lerp (startColor, endColor, (Time.time - t) / duration);
	}
	
	
	
	IEnumerator WaitForBloodToDispear(){
		
		yield return new WaitForSeconds(1);
		
		GOBloodSprite.SetActive(false);
		
	}
	
}
