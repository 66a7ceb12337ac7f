/*
 * Sight trigger on a child of the enemy model: the Player entering sets sight on and attack off in
 * EnemyAnimations and sight on in EnemyMovement; leaving turns sight off in both.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour {

	EnemyMovement EnemyMovementScript;
	EnemyAnimations EnemyAnimationsScript;

	void Awake () {
		
		EnemyAnimationsScript = gameObject.transform.parent.GetComponent<EnemyAnimations>();
		
		// An Allosaurus's EnemyMovement lies on the model's parent, so the lookup climbs two
		// levels.
		if(gameObject.transform.parent.tag == "Allosaurus"){
			EnemyMovementScript = gameObject.transform.parent.parent.GetComponent<EnemyMovement>();
		}
		else{
			EnemyMovementScript = gameObject.transform.parent.GetComponent<EnemyMovement>();
		}
	}
	
	
	void OnTriggerEnter(Collider other) {
		if(other.collider.gameObject.tag == "Player"){
		
			EnemyAnimationsScript.PlayerInSight();
			// EnemyMovement's attack flag is left to the attack trigger.
			EnemyAnimationsScript.EnemyCanNotAttack();
			EnemyMovementScript.PlayerInSight();
		}
		
	}
	
	void OnTriggerExit(Collider other) {
		if(other.collider.gameObject.tag == "Player"){
		
			EnemyAnimationsScript.PlayerOutOfSight();
			EnemyMovementScript.PlayerOutOfSight();
			
					
		}
	}
	

}
