/*
 * Gives the two spider materials in turn to all objects tagged SpiderMaterial each time
 * ChangeEnemyMaterial is called.
 */
using UnityEngine;

public class EnemyMaterialChange : MonoBehaviour {

	GameObject[] EnemiesInScene;
	public Material SpiderBrownMaterial;	
	public Material SpiderBlackMaterial;
	
	public void ChangeEnemyMaterial(){
		EnemiesInScene = GameObject.FindGameObjectsWithTag("SpiderMaterial");
		
		for (int i = 0; i < EnemiesInScene.Length; i++) {
		
			// Odd indexes get black and even ones brown: 0 brown, 1 black, 2 brown, in the order
			// FindGameObjectsWithTag returns.
			if(i % 2 != 0){
				

					EnemiesInScene[i].renderer.material = SpiderBlackMaterial;
				
				
			}
			else if(i % 2 == 0){
				
					EnemiesInScene[i].renderer.material = SpiderBrownMaterial;
				
			
			}
			
			
		}
		
	}
	
	
}
