/*
 * Moves an enemy toward the player and plays its walk, attack and death sounds, driven by flags
 * from its sight, attack and injury triggers. While the player is seen and the enemy is alive, it
 * moves forward and turns to face the player each frame. It keeps its own health of 100, which
 * EnemyInjured lowers in step with EnemyAnimations.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	
	public Transform FollowTarget;

	
	public float speed = 4;
	bool PlayerSight;
	bool EnemyAttack;
	bool EnemyAlive = true;
	/// <summary>
	/// One-shot latch: a clip starts only while this is true and clears it; EnemyCanAttack and
	/// EnemyCanNotAttack set it again.
	/// </summary>
	bool PlayAudio;
	
	int EnemyHealth=100;
	
	public AudioClip WalkAudioClip;
	public AudioClip AttackAudioClip;
	
	public AudioClip DeathAudioClip;
	

	
	void Awake() {
	
		FollowTarget = GameObject.FindGameObjectWithTag("Player").transform;
		
		PlayAudio = true;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Any height of 0.7 or more is snapped back to a fixed low height.
		if (gameObject.transform.position.y >= 0.7f) {
			
			gameObject.transform.position = new Vector3( transform.position.x, 0.05953406f, transform.position.z);
			
		}
		

		if(PlayerSight && EnemyAlive){
			
			CharacterController controller = GetComponent<CharacterController>();
			
			gameObject.GetComponent<AudioSource>().enabled = true;
		
			//Controller movement
			var forward = transform.TransformDirection(Vector3.forward);
			
			// Moves along the current facing before LookAt turns it, so the new heading takes
			// effect next frame.
			controller.Move(forward * speed * Time.deltaTime);
			
			
			Vector3 target = FollowTarget.position;
			
			transform.LookAt(target);
			
						
			// The walk clip also needs the Audio preference at 1; the attack clip below does not
			// check it.
			if(PlayerPrefs.GetInt("Audio") == 1 && PlayAudio){
				PlayAudio = false;
				
				audio.clip = WalkAudioClip;
				audio.Play ();
				
			}
			
			
		}
		
		else if(EnemyAttack && PlayAudio){
				PlayAudio = false;
				
				audio.clip = AttackAudioClip;
				audio.Play ();
				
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
		PlayAudio = true;
		
	}
	
	
	public void EnemyCanNotAttack(){
		EnemyAttack = false;
		PlayAudio = true;
	}
	
	
	public void EnemyInjured(int damage){
		EnemyHealth -= damage;
		
		if(EnemyHealth <= 0 ){
			
			if( PlayerPrefs.GetInt( "Audio" ) == 1){
		
					// PlayClipAtPoint plays on a temporary source, so stopping this object's audio
					// below does not cut the death sound off.
					AudioSource.PlayClipAtPoint(DeathAudioClip, gameObject.transform.position);
						
					
					
				}
				
			audio.Stop();
			EnemyAlive = false;
			
		}
		else{
			EnemyAlive = true;
			// A hit that does not kill restarts whatever clip is assigned.
			audio.Play();
		}
	}
		
}
