/*
 * Attack trigger on a child of the enemy model: the Player entering turns attack on and sight off
 * in both EnemyAnimations and EnemyMovement, so the enemy stops running and attacks; leaving
 * reverses both flags and the chase resumes.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	
	
	EnemyAnimations EnemyAnimationsScript;
	EnemyMovement EnemyMovementScript;
	int Damage;
	
	
	void Awake () {
		EnemyAnimationsScript = gameObject.transform.parent.GetComponent<EnemyAnimations>();
		
		// An Allosaurus model sits one level below the object carrying EnemyMovement, so its
		// lookup climbs two parents.
		if(gameObject.transform.parent.tag == "Allosaurus"){
			EnemyMovementScript = gameObject.transform.parent.parent.GetComponent<EnemyMovement>();
		}
		else{
			EnemyMovementScript = gameObject.transform.parent.GetComponent<EnemyMovement>();
		}
		
		
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.collider.gameObject.tag == "Player"){
		
			EnemyAnimationsScript.EnemyCanAttack();
			EnemyAnimationsScript.PlayerOutOfSight();
			EnemyMovementScript.EnemyCanAttack();
			EnemyMovementScript.PlayerOutOfSight();
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.collider.gameObject.tag == "Player"){
			
			EnemyAnimationsScript.EnemyCanNotAttack();
			EnemyAnimationsScript.PlayerInSight();
			EnemyMovementScript.EnemyCanNotAttack();
			EnemyMovementScript.PlayerInSight();
		}
	}
	
 	
}
