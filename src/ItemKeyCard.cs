/*
 * A key card spins every frame. On the player's first entry it sets whichever green, purple or
 * orange key flags are ticked on it in Inventory, plays its sound once and adds 10 to score.
 * Respawn makes it collectable again.
 */
using UnityEngine;

public class ItemKeyCard : MonoBehaviour
{
	public AudioClip audio_Pickup;
	public bool audioPlaying = false;

	public SpriteRenderer spriteRenderer;
	public GameObject player;
	public Inventory inventory;
	public bool thisIsGreen;
	public bool thisIsPurple;
	public bool thisIsOrange;
	public bool taken = false;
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

	public void Respawn ()
	{
		if (taken == true)
		{
			audioPlaying = false;
			spriteRenderer.enabled = true;
			taken = false;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			if (taken == false)
			{
				// The colour checks are independent of each other, so a card with several flags
				// ticked grants every one of those keys.
				if (thisIsGreen == true)
				{
					inventory.hasGreenKey = true;
				}
				if (thisIsPurple == true)
				{
					inventory.hasPurpleKey = true;
				}
				if (thisIsOrange == true)
				{
					inventory.hasOrangeKey = true;
				}
				if (audioPlaying == false)
				{
					audio.PlayOneShot(audio_Pickup);
					audioPlaying = true;
				}
				scoreScript.score += 10;
			}
			// These two lines run on every player entry, not only the first, so the sprite stays
			// hidden while taken is set.
			taken = true;
			spriteRenderer.enabled = false;
		}
	}
}
