/*
 * Draws a GUI button at 10,10 sized 100 by 50 with a clear background; clicking it logs the gun
 * texture's width and height.
 */
using UnityEngine;

public class GUIButtons : MonoBehaviour {
	
				   
	
	public Texture2D GunTexture;
	
	// Use this for initialization
	void Start () {
	
		Vector2 pos = new Vector2(GunTexture.width, GunTexture.height);
		
		
	}
	
	
	
	void OnGUI(){
			
		GUI.backgroundColor = Color.clear;
		
		if(GUI.Button(new Rect(10,10,100,50), "GunTexture Button")){
						
						
			Debug.Log("GunTexture is fired");	
			Debug.Log("TextureX_Size = " +  GunTexture.width+ "TextureY_Size = "+GunTexture.height );	
			
			GUI.color = Color.red;	
						
		} 
		

		
	}
	
	
}
