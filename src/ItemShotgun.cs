/*
 * A shotgun pickup spins every frame. On first player contact it replaces the knife with the
 * shotgun in Guns, swaps the held sprites, plays a sound and adds 10 to score. It then stays
 * hidden until Respawn.
 */
using UnityEngine;

public class ItemShotgun : MonoBehaviour
{
	public AudioClip audio_Pickup;
	public bool audioPlaying = false;

	public SpriteRenderer spriteRenderer;
	public GameObject player;
	public Guns guns;
	public bool taken = false;
	public Score scoreScript;

	private float rotateSpeed = 200f;

	void Update ()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		player = GameObject.FindGameObjectWithTag("Player");
		guns = player.GetComponent<Guns>();
		scoreScript = player.GetComponent<Score>();

		transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed, Space.World);
	}

	void OnTriggerStay (Collider other)
	{
			if (other.tag == "Player")
			{
				if (taken == false)
				{
					// The weapon swap sits behind the audio latch, so it happens once per spawn.
					// Respawn clears both flags together, so a respawned pickup grants the shotgun
					// again. Unlike GiveShotgun in the menu, this does not set bulletsLeft.
					if (audioPlaying == false)
					{
						guns.hasShotgun = true;
						guns.shotgunAcquired = true;
						guns.hasKnife = false;
						guns.canStab = false;
						guns.canShoot = true;
						guns.shotgunSprite.SetActive(true);
						guns.knifeSprite.SetActive(false);
						audio.PlayOneShot(audio_Pickup);
						audioPlaying = true;
					}
					
					spriteRenderer.enabled = false;
					taken = true;
					scoreScript.score += 10;
				}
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
