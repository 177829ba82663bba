using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy shot that moves straight ahead from the moment it spawns. It damages the player once and
/// is removed after destroyTime seconds.
/// </summary>
public class Bullet : MonoBehaviour {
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
	public Score scoreScript;
	
	void Start() {
		audio.pitch = Random.Range(0.8f, 1.2f);
		audio.PlayOneShot(audio_gun);
		player = GameObject.FindGameObjectWithTag("Player");
		inventory = player.GetComponent<Inventory>();
		scoreScript = player.GetComponent<Score>();
	}

	void Update() {
		// Keep the bullet moving in the direction it's pointed.
		time += Time.deltaTime;
		// Destroy takes effect at the end of the frame, so the move below still runs this frame.
		if(time > destroyTime) {
			Destroy(gameObject);
		}
		transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
		// Escape removes every live bullet at once.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			// hitSomething makes damage and the 5-point score loss happen once per bullet. Later
			// player contacts only hide the sprite.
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
				StartCoroutine(wait());
				hitSomething = true;
			}
			bulletSprite.SetActive(false);
		}
		// After any hit the object keeps flying with its sprite hidden until destroyTime removes
		// it.
		if(other.tag == "Wall" || other.tag == "Glass" || other.tag == "Monkey" || other.tag == "CrackedWall" || other.tag == "Snake") {
			if(!hitSomething) {
				Instantiate(hitSprite, transform.position, transform.rotation);
				hitSomething = true;
			}
			bulletSprite.SetActive(false);
		}
	}

	/// <summary>
	/// The coroutine stops if the bullet is destroyed first. The overlay is drawn by this bullet's
	/// OnGUI and also ends then.
	/// </summary>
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
