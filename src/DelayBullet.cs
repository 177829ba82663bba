using UnityEngine;
using System.Collections;

/// <summary>
/// Same as Bullet, but it stays hidden and still for `delay` seconds before it plays its shot sound
/// and moves.
/// </summary>
public class DelayBullet : MonoBehaviour {
	public float speed; // Speed of the bullet.
	public GameObject player;
	public Inventory inventory;
	public float time;
	public float destroyTime;
	//Hurt image that appears on screen when the player
	//gets hurt.
	public Texture hurtEffect;
	
	// How long to display the hurt effect.
	public float hurtDisplayTime;
	
	// Displays the hurt image while this is true.
	private bool displayHurtEffect = false;
	public AudioClip audio_hurt;
	public AudioClip audio_gun;
	public bool audioPlaying;
	public GameObject bulletSprite;
	public GameObject hitSprite;
	public bool hitSomething;
	public int damage;
	public float delay;
	public bool move;
	public bool shotSoundPlaying;
	public GameObject parent;
	public Score scoreScript;
	
	void Start() {
		player = GameObject.FindGameObjectWithTag("Player");
		inventory = player.GetComponent<Inventory>();
		scoreScript = player.GetComponent<Score>();
		StartCoroutine(waitBeforeShooting());
	}

	void Update() {
		time += Time.deltaTime;
		if(time > destroyTime) {
			// The parent object is removed along with the bullet.
			Destroy(parent);
			Destroy(gameObject);
		}
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Destroy(parent);
			Destroy(gameObject);
		}
		
		// The sprite stays hidden until waitBeforeShooting sets move.
		if(!move) {
			bulletSprite.SetActive(false);
		}
		
		// Once hitSomething is set, the bullet stops moving and the sprite stays hidden.
		if(move && !hitSomething) {
			bulletSprite.SetActive(true);
			// shotSoundPlaying is never cleared, so the gun sound plays once per bullet.
			if(!shotSoundPlaying) {
				audio.pitch = Random.Range(0.8f, 1.2f);
				audio.PlayOneShot(audio_gun);
				shotSoundPlaying = true;
			}
			// Keep the bullet moving in the direction it's pointed.
			transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
		}
	}
	IEnumerator waitBeforeShooting() {
		yield return new WaitForSeconds(delay);
		move = true;
	}
	/// <summary>
	/// Nothing here checks move, so contacts during the delay still deal damage and cost score.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			if(!hitSomething) {
				inventory.playerHP -= damage;
				scoreScript.score -= 5;
				//Bullet hitting Player, display the damage to the player
				if(!displayHurtEffect) {
					displayHurtEffect = true;
					StartCoroutine(StopDisplayingHurtEffect());
				}
				// Play sound effect
				audio.pitch = Random.Range(0.8f, 1.2f);
				audio.PlayOneShot(audio_hurt);
				audioPlaying = true;
				hitSomething = true;
				StartCoroutine(wait());
			}
			bulletSprite.SetActive(false);
		}
		if(other.tag == "Wall" || other.tag == "Glass" || other.tag == "Monkey" || other.tag == "CrackedWall" || other.tag == "Snake") {
			if(!hitSomething) {
				Instantiate(hitSprite, transform.position, transform.rotation);
				hitSomething = true;
			}
			bulletSprite.SetActive(false);
		}
	}

	IEnumerator StopDisplayingHurtEffect() {
		yield return new WaitForSeconds(hurtDisplayTime);
		displayHurtEffect = false;
	}
	
	// OnGUI is called for rendering and handling GUI events.
	public void OnGUI() {
		if (displayHurtEffect) {
			GUI.DrawTexture(
					new Rect(0, 0, Screen.width, Screen.height), 
					hurtEffect, 
					ScaleMode.StretchToFill);
		}
	}
	
	IEnumerator wait() {
		yield return new WaitForSeconds(0.4f);
		audioPlaying = false;
	}
}
