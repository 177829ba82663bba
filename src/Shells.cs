/*
 * A spinning ammo pickup. The first time the player is inside its trigger, it plays a sound, adds
 * 3 bullets to Guns and 5 to the score, and hides its sprite; Respawn shows it again.
 */
using UnityEngine;

public class Shells : MonoBehaviour {
	
	public AudioClip audio_Pickup;
	public bool audioPlaying;
	public bool taken;
	float rotateSpeed = 200f;
	public SpriteRenderer spriteRenderer;
	public GameObject player;
	public Guns gunsScript;
	public Score scoreScript;
	
	
	void Start()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		player = GameObject.FindGameObjectWithTag ("Player");
		gunsScript = player.GetComponent<Guns> ();
		scoreScript = player.GetComponent<Score>();
	}
	
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed, Space.World);
	}
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player")
		{
			// The collider stays on after pickup, so these flags are what stop the reward
			// repeating each frame the player stands there.
			if(taken == false && audioPlaying == false)
			{
				audio.PlayOneShot(audio_Pickup);
				audioPlaying = true;
				gunsScript.bulletsLeft += 3;
				scoreScript.score += 5;
				spriteRenderer.enabled = false;
			}
			
			
			taken = true;
		}
	}
	public void Respawn () {
		if (taken == true) {
			audioPlaying = false;
			spriteRenderer.enabled = true;
			taken = false;
		}
	}
}
