/*
 * Teleports the player to the paired grate's position, with a sound, when Space is pressed while
 * standing in this grate's trigger.
 */
using UnityEngine;

public class Grate : MonoBehaviour {
	public GameObject otherGrate;
	public GameObject player;
	public AudioClip audio_Grate;
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void OnTriggerStay(Collider other) {
		if(other.tag == "Player") {
			if(Input.GetKeyDown(KeyCode.Space)) {
				audio.PlayOneShot(audio_Grate);
				player.transform.position = otherGrate.transform.position;
			}
		}
	}
}
