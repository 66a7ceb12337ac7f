/*
 * Applies bullet damage to its enemy. Each counted hit gives the same damage to EnemyAnimations
 * and EnemyMovement, marks the player as seen, destroys the bullet and flashes a blood sprite for
 * 0.05 seconds. Grenade and RPG rounds count on entering the trigger for any enemy. All five
 * bullet types count on leaving it, but only on objects tagged SpiderBrown, which take 100, or
 * SpiderGreen, which take 50.
 */
using UnityEngine;
using System.Collections;

public class EnemyInjury : MonoBehaviour {

	EnemyAnimations EnemyAnimationsScript;
	EnemyMovement EnemyMovementScript;
	
	public GameObject BloodShotSprite; //this is for the blood sprite on shot
	
	/// <summary>
	/// Set again on every hit; it only carries the amount into the two EnemyInjured calls.
	/// </summary>
	int Damage;
	
	void Awake () {
		// This collider is a child of the model; for an Allosaurus the EnemyMovement is one parent
		// further up.
		EnemyAnimationsScript = gameObject.transform.parent.GetComponent<EnemyAnimations>();
		
		if(gameObject.transform.parent.tag == "Allosaurus"){
			EnemyMovementScript = gameObject.transform.parent.parent.GetComponent<EnemyMovement>();
		}
		else{
			EnemyMovementScript = gameObject.transform.parent.GetComponent<EnemyMovement>();
		}
		
	}
	
	void OnTriggerEnter(Collider other) {

		// On entry grenade and RPG rounds always deal 100, which kills any enemy still at its full
		// 100 health.
		if(other.collider.gameObject.tag == "BulletGrenadeLauncher"){
			
			Damage = 100;
			
			// Both scripts start at 100 health and must get the same damage so that they die
			// together: the animation side removes the unit from the spawner, the movement side
			// stops moving and plays the death sound.
			EnemyAnimationsScript.EnemyInjured(Damage);
			EnemyMovementScript.EnemyInjured(Damage);
			// A hit also sets the enemy chasing, even when the player is outside its sight
			// trigger.
			EnemyAnimationsScript.PlayerInSight();
			EnemyMovementScript.PlayerInSight();
			
			Destroy(other.gameObject);
			
			//for the blood sprite
			BloodShotSprite.SetActive(true);
			
			
			// Every hit starts its own timer, so an earlier timer can hide the sprite shortly
			// after a later hit shows it again.
			StartCoroutine(WaitForBloodToDispear());
		
		}
		
		else if(other.collider.gameObject.tag == "BulletRpg"){
			Damage = 100;
			
			EnemyAnimationsScript.EnemyInjured(Damage);
			EnemyMovementScript.EnemyInjured(Damage);
			EnemyAnimationsScript.PlayerInSight();
			EnemyMovementScript.PlayerInSight();
			
			Destroy(other.gameObject);
			
			//for the blood sprite
			BloodShotSprite.SetActive(true);
			
			StartCoroutine(WaitForBloodToDispear());
		}
		
	}
	
	
	void OnTriggerExit(Collider other) {
		// Exit hits count only for these two tags; an enemy with any other tag takes no damage on
		// exit.
		if(gameObject.tag == "SpiderBrown"){
		
			// On a brown spider every bullet type deals 100, so one hit kills from full health.
			if(other.collider.gameObject.tag == "BulletHandgun"){
				Damage = 100;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
			}
			else if(other.collider.gameObject.tag == "BulletRifle"){
				Damage = 100;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
			}
			else if(other.collider.gameObject.tag == "BulletGrenadeLauncher"){
				Damage = 100;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
				
			}
			else if(other.collider.gameObject.tag == "BulletRpg"){
				Damage = 100;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
			}
			else if(other.collider.gameObject.tag == "BulletSniper"){
				Damage = 100;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
				
	
			}
		}
		
		else if(gameObject.tag == "SpiderGreen"){
			
			
			// A green spider takes 50 per hit: health goes 100, 50, 0, so the second hit kills.
			if(other.collider.gameObject.tag == "BulletHandgun"){
				Damage = 50;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
			}
			else if(other.collider.gameObject.tag == "BulletRifle"){
				
				Damage = 50;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
				
	
			}
			else if(other.collider.gameObject.tag == "BulletGrenadeLauncher"){
				Damage = 50;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
	
			}
			else if(other.collider.gameObject.tag == "BulletRpg"){
				Damage = 50;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
				
				
			}
			else if(other.collider.gameObject.tag == "BulletSniper"){
				Damage = 50;
				EnemyAnimationsScript.EnemyInjured(Damage);
				EnemyMovementScript.EnemyInjured(Damage);
				EnemyAnimationsScript.PlayerInSight();
				EnemyMovementScript.PlayerInSight();
				
				Destroy(other.gameObject);
				
				//for the blood sprite
				BloodShotSprite.SetActive(true);
				
				StartCoroutine(WaitForBloodToDispear());
				
				
			}
		}
		
		
	}
	
	/// <summary>
	/// Hides the shot sprite 0.05 seconds after the hit that started this timer.
	/// </summary>
	IEnumerator WaitForBloodToDispear(){
		
		yield return new WaitForSeconds(.05f);
		
		BloodShotSprite.SetActive(false);
		
	}
 	
}
