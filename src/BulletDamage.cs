/*
 * Only logs a message when a collider tagged EnemyAttack enters this trigger.
 */
using UnityEngine;

public class BulletDamage : MonoBehaviour {

	
	void OnTriggerEnter(Collider other) {
		
		
		if(other.collider.gameObject.tag == "EnemyAttack"){
			
		
			Debug.Log("Bullet should be destroyed");
				
		}
		
		
	}
}
