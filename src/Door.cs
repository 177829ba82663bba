/*
 * Opens a door when the player presses Space inside its trigger, or when a snake enters it. Green,
 * purple and orange doors stay locked until the player's inventory holds the matching key, and
 * opening the door removes that key. Update polls the inventory each frame, OnTriggerStay acts on
 * input, and Respawn closes and relocks the door.
 */
using System.Collections;
using UnityEngine;

public class Door : MonoBehaviour {
	Animator anim;
	public AudioClip audio_doorOpen;
	public AudioClip audio_doorLocked;
	public bool audioPlaying;
	public float speed = 5.0f;
	public bool doorOpen;
	public bool doorLocked;
	public bool greenDoor;
	public bool purpleDoor;
	public bool orangeDoor;
	
	public Inventory inventory;
	public GameObject player;

	/// <summary>
	/// Coloured doors start locked here, as Respawn locks them again.
	/// </summary>
	void Start() {
		doorOpen = false;
		anim = GetComponent<Animator>();
		if(greenDoor) {
			doorLocked = true;
		}
		if(purpleDoor) {
			doorLocked = true;
		}
		if(orangeDoor) {
			doorLocked = true;
		}
	}
		
	/// <summary>
	/// Only ever clears doorLocked, so taking the key away on opening does not relock the door;
	/// only Respawn does.
	/// </summary>
	void Update() {
		player = GameObject.FindGameObjectWithTag("Player");
		inventory = player.GetComponent<Inventory>();
		if(greenDoor && inventory.hasGreenKey) {
			doorLocked = false;
		}
		if(purpleDoor && inventory.hasPurpleKey) {
			doorLocked = false;
		}
		if(orangeDoor && inventory.hasOrangeKey) {
			doorLocked = false;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (other.tag == "Player") {
			// audioPlaying throttles the locked sound: while the 0.2 s wait runs, holding Space
			// plays nothing more.
			if(Input.GetKey(KeyCode.Space) && doorLocked && !audioPlaying) {
				audio.PlayOneShot(audio_doorLocked);
				audioPlaying = true;
				StartCoroutine(wait());
			}
		
			// Requiring doorOpen false means the key is taken and the sound plays once per
			// opening, even though OnTriggerStay repeats while Space is held.
			if(Input.GetKey(KeyCode.Space) && !doorLocked && !doorOpen) {
				if(greenDoor && inventory.hasGreenKey) {
					inventory.hasGreenKey = false;
				}
				if(purpleDoor && inventory.hasPurpleKey) {
					inventory.hasPurpleKey = false;
				}
				if(orangeDoor && inventory.hasOrangeKey) {
					inventory.hasOrangeKey = false;
				}
				audio.pitch = Random.Range( 0.8f, 1.2f );
				audio.PlayOneShot(audio_doorOpen);
				anim.SetBool("open", true);
				doorOpen = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Snake" || other.tag == "Snake2") {
			if(!doorOpen) {
				audio.pitch = Random.Range( 0.8f, 1.2f );
				audio.PlayOneShot(audio_doorOpen);
				anim.SetBool("open", true);
				doorOpen = true;
			}
		}
	}
	public void Respawn() {
			audioPlaying = false;
			doorOpen = false;
			anim.SetBool("open", false);
			if(orangeDoor || greenDoor || purpleDoor) {
				doorLocked = true;
			}
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(0.2f);
		audioPlaying = false;
	}
}
