/*
 * A heart pickup spins every frame. On first contact with the player it plays a sound, raises
 * playerHP by one, adds 5 to score and hides its sprite. Respawn clears taken and audioPlaying so
 * it can pay out again.
 */
using UnityEngine;

public class ItemHeart : MonoBehaviour
{
	public AudioClip audio_Pickup;
	public bool audioPlaying = false;

	public SpriteRenderer spriteRenderer;
	public GameObject player;
	public bool taken;
	public Score scoreScript;
	public Inventory inventory;

	private float rotateSpeed = 200f;

	/// <summary>
	/// The Player, Inventory and Score references are looked up again every frame. This keeps them
	/// set before OnTriggerStay uses them.
	/// </summary>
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
			if (taken == false && audioPlaying == false)
			{
				audio.PlayOneShot(audio_Pickup);
				audioPlaying = true;
				inventory.playerHP ++;
				scoreScript.score += 5;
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
