/*
 * Drives an enemy's animations from flags set by its sight, attack and injury triggers. Update
 * picks one clip each frame by object name: brown and black spiders use lower-case clip names,
 * green spiders capitalised ones. EnemyInjured lowers health; once it reaches zero the death clip
 * plays, the blood stain is shown on the ground and a coroutine destroys the enemy. PlayerIsHit
 * hands player damage on to the player's and the game controller's scripts.
 */
using UnityEngine;
using System.Collections;

public class EnemyAnimations : MonoBehaviour {
	
	/// <summary>
	/// Set by the sight and attack triggers; together with EnemyAlive these choose the clip in
	/// Update.
	/// </summary>
	bool PlayerSight;
	bool EnemyAttack;
	bool EnemyAlive = true;
	
	/// <summary>
	/// Kept apart from EnemyMovement's own health; EnemyInjury subtracts the same damage from both.
	/// </summary>
	int EnemyHealth=100;
	
	PlayerHealth PlayerHealthScript;
	PlayerInjury PlayerInjuryScript;
	
	Spawner SpawnerScript;
	
	GameControllerGUI GameControllerGuiScript;
	GCLevelFailed GCLevelFailedScript;
	
	public GameObject BloodStainSprite;
	
	GameObject EnemyAllosaurus;
	
	void Awake(){
		// Objects tagged Player and GameController must exist when each enemy wakes, spawned
		// clones included.
		PlayerHealthScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
		PlayerInjuryScript = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerInjury>();
		
		SpawnerScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<Spawner>();
		
		GameControllerGuiScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControllerGUI>();
		GCLevelFailedScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GCLevelFailed>();

	}
	
	
	// Update is called once per frame
	void Update () {
	
		// Names match exactly, including the (Clone) suffix Unity adds to instantiated copies; any
		// other name plays no clip here.
		if(name == "SpiderBrown" || name == "SpiderBlack" || name == "SpiderBrown(Clone)" || name == "SpiderBlack(Clone)"){
			// Attack wins over run when both flags are set, and a dead enemy falls through to the
			// death branch whatever its other flags are.
			if(PlayerSight && !EnemyAttack && EnemyAlive){
				gameObject.animation.CrossFade("run");
			}
			else if(EnemyAttack && EnemyAlive){
				gameObject.animation.CrossFade("attack1");
			}
			else if(!EnemyAlive){
				gameObject.animation.CrossFade("death1");
				
				BloodStainSprite.SetActive(true);
				
				// Keeps the stain's x and z and pins its height to 0.01.
				BloodStainSprite.transform.position = new Vector3(BloodStainSprite.transform.position.x, 0.01f, BloodStainSprite.transform.position.z);

				
				// This branch runs on every frame while dead, so a new wait coroutine starts each
				// frame until the object is gone.
				StartCoroutine(WaitForDeathAnimation());
			}
			else if(EnemyAlive && !PlayerSight){
				gameObject.animation.CrossFade("idle");
			}
			
		}
		
	
		if(name == "SpiderGreen" || name =="SpiderGreen(Clone)"){	
			if(PlayerSight && !EnemyAttack && EnemyAlive){
				gameObject.animation.CrossFade("Run");
			}
			else if(EnemyAttack && EnemyAlive){
				gameObject.animation.CrossFade("Attack");
			}
			else if(!EnemyAlive){
				gameObject.animation.CrossFade("Death");
				BloodStainSprite.SetActive(true);
				
				BloodStainSprite.transform.position = new Vector3(BloodStainSprite.transform.position.x, 0.01f, BloodStainSprite.transform.position.z);
				
				StartCoroutine(WaitForDeathAnimation());
			}
			else if(EnemyAlive && !PlayerSight){
				gameObject.animation.CrossFade("Idle");
			}
		}		
	}
	
	
	public void PlayerInSight(){
		PlayerSight = true;
	}
	
	public void PlayerOutOfSight(){
		PlayerSight = false;
	}
	
	
	public void EnemyCanAttack(){
		EnemyAttack = true;

	}
	
	
	public void EnemyCanNotAttack(){
		EnemyAttack = false;
	}
	
	
	/// <summary>
	/// Health starts at 100. A 100 hit kills at once and 50 takes two hits. RemoveUnit runs once,
	/// on the hit that kills; later hits during the death wait count nothing.
	/// </summary>
	public void EnemyInjured(int damage){
		EnemyHealth -= damage;
		

		if(EnemyHealth <= 0 ){
	
			// Tested before EnemyAlive is cleared, which is what limits the spawner call to the
			// first lethal hit.
			if(EnemyAlive){
				SpawnerScript.RemoveUnit();
			}
			
			EnemyAlive = false;
			
			
		}
		else{
			EnemyAlive = true;
		}
	}
	
	
	IEnumerator WaitForDeathAnimation(){
		// An Allosaurus model is a child of the object that moves it, so that parent is destroyed
		// as well, after 2.8 s instead of the 2 s other enemies wait.
		if(gameObject.tag == "Allosaurus"){
			
				EnemyAllosaurus = gameObject.transform.parent.gameObject;
				
				yield return new WaitForSeconds(2.8f);
			
				BloodStainSprite.SetActive(false);
				
				Destroy(gameObject);
				Destroy(EnemyAllosaurus);
				
				Debug.Log("Allosaurus destroyed");
			
		}
		else{
			yield return new WaitForSeconds(2f);
			
			BloodStainSprite.SetActive(false);
			Destroy(gameObject);
		}
		EnemyAttack = true;
		EnemyAlive = true;
		PlayerSight = true;
		
		
	}
	
	/// <summary>
	/// Passes one damage amount to the player's health and injury scripts and to the controller's
	/// GUI and level-failed scripts.
	/// </summary>
	public void PlayerIsHit(int damage){
		PlayerHealthScript.PlayerIsHurt(damage);
		PlayerInjuryScript.PlayerHealth(damage);
		
		GameControllerGuiScript.PlayerHealth(damage);
		GCLevelFailedScript.PlayerHeath(damage);

		
	}
	
}
