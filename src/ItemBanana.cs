/*
 * A banana pickup spins every frame. The first time the player's trigger touches it, it plays a
 * sound, adds 100 to score and one to bananasFound, and hides its sprite. Respawn makes it
 * collectable again.
 */
using UnityEngine;

public class ItemBanana : MonoBehaviour
{
	public AudioClip audio_Pickup;
	public bool audioPlaying = false;

	public SpriteRenderer spriteRenderer;
	public GameObject player;
	public bool taken = false;
	public Inventory inventory;
	public Score scoreScript;

	private float rotateSpeed = 200f;

	void Update ()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		player = GameObject.FindGameObjectWithTag("Player");
		inventory = player.GetComponent<Inventory>();
		scoreScript = player.GetComponent<Score>();

		transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed, Space.World);
	}

	void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player")
		{
			// OnTriggerStay runs on every physics step while the player overlaps the pickup. The
			// collider stays active after the sprite is hidden, so these two flags are what limit
			// the reward to one payout. Only Respawn clears them.
			if (taken == false && audioPlaying == false)
			{
				audio.PlayOneShot(audio_Pickup);
				audioPlaying = true;
				scoreScript.score += 100;
				scoreScript.bananasFound ++;
				spriteRenderer.enabled = false;
			}
				taken = true;
		}
	}

	public void Respawn ()
	{
		if (taken == true)
		{
			audioPlaying = false;
			spriteRenderer.enabled = true;
			taken = false;
		}
	}
}
