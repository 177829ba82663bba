/*
 * Handles the player's knife and shotgun attacks and draws the weapon HUD. Outside the main menu,
 * each left click locks the cursor, then tries a knife stab (a 0.8-unit raycast) and a shotgun
 * shot (a 3-unit raycast) from this transform. The hit object's tag decides which effect is
 * spawned and which HP field on Snake, Monkey or Turret is reduced. Both weapons share
 * audioPlaying, which blocks further attacks until a coroutine clears it. Respawn restores the
 * knife-only loadout with 8 shells.
 */
using System.Collections;
using UnityEngine;

public class Guns : MonoBehaviour {
	public bool audioPlaying;
	public bool canShoot;
	/// <summary>
	/// Both damages default to zero, so snake and turret HP only drop if these are set in the
	/// inspector.
	/// </summary>
	public int shotgunDamage = 0;
	public int knifeDamage = 0;
	public bool hasShotgun;
	public GameObject shotgunSprite;
	public bool shotgunAcquired;
	public bool hasKnife;
	public GameObject knifeSprite;
	public bool canStab;
	public AudioClip audio_Knife;
	public AudioClip audio_WallKnife;
	public AudioClip audio_Shotgun;
	public GameObject shotgunHitEffect;
	public GameObject bloodEffect;
	public GameObject bloodRedEffect;
	public GameObject bloodBlueEffect;
	public GameObject knifeHitEffect;
	/// <summary>
	/// Reused by both raycasts; holds the latest hit.
	/// </summary>
	RaycastHit Hit;
	public Animator anim;
	public Animator anim2;
	public BoxCollider glassCollider;
	public Snake snake;
	public Monkey monkey;
	public Turret turret;
	public GameObject player;
	public Player playerScript;
	public GUIStyle myStyle;
	public GUISkin mySkin;
	public Texture shotgunTex;
	public Texture knifeTex;
	public int bulletsLeft = 8;
	public bool outOfBullets;
	public MouseLook mouselookScript;
	public Menu menuScript;
	// Use this for initialization
	void Start () {
		hasKnife = true;
		canStab = true;
		hasShotgun = false;
		canShoot = false;
		shotgunAcquired = false;
		player = GameObject.FindGameObjectWithTag("Player");
		playerScript = player.GetComponent<Player>();
		mouselookScript = player.GetComponent<MouseLook>();
		menuScript = player.GetComponent<Menu>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.forward; //direction the raycast will go
		
		// Derives outOfBullets, which OnGUI reads, from the shell count.
		if(bulletsLeft == 0) {
			outOfBullets = true;
		}
		if(bulletsLeft > 0) {
			outOfBullets = false;
		}
		// Right or middle click only recaptures the cursor and fires nothing.
		if(Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2)) {
			if(!menuScript.inMainMenu)
				mouselookScript.lockCursor();
		}
		if(Input.GetMouseButtonDown(0)) {
			if(!menuScript.inMainMenu)
				mouselookScript.lockCursor();
			// Knife stuff
			if(canStab && hasKnife && !audioPlaying) {
				StartCoroutine(stabSound());
				anim = knifeSprite.GetComponent<Animator>();
				anim.SetBool("stabbed", true);
				StartCoroutine(waitForStabbed());
				// A Snake-tagged hit spawns both the spark and red blood, while a Monkey loses
				// exactly one HP whatever knifeDamage is.
				if (Physics.Raycast (transform.position, fwd, out Hit, 0.8f)) {
					if (Hit.collider.gameObject.CompareTag("Wall") || Hit.collider.gameObject.CompareTag("Glass") || Hit.collider.gameObject.CompareTag("CrackedWall") || Hit.collider.gameObject.CompareTag("Turret")) {
						Debug.DrawRay (transform.position, transform.forward, Color.yellow); //forward will be yellow line
						Instantiate(knifeHitEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						// wait3 plays the wall sound and keeps audioPlaying set for 0.2 s.
						StartCoroutine(wait3());
					}
					if (Hit.collider.gameObject.CompareTag("Monkey") || Hit.collider.gameObject.CompareTag("Snake")) {
						Debug.DrawRay (transform.position, transform.forward, Color.yellow); //forward will be yellow line
						Instantiate(knifeHitEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
					}
					if (Hit.collider.gameObject.CompareTag("Snake")) {
						Instantiate(bloodEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						snake = Hit.collider.gameObject.GetComponent<Snake>();
						snake.snakeHP -= knifeDamage;
					}
					// Snake2 uses the same Snake component but gets blue blood and no spark.
					if (Hit.collider.gameObject.CompareTag("Snake2")) {
						Instantiate(bloodBlueEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						snake = Hit.collider.gameObject.GetComponent<Snake>();
						snake.snakeHP -= knifeDamage;
					}
					if (Hit.collider.gameObject.CompareTag("Monkey")) {
						Instantiate(bloodRedEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						monkey = Hit.collider.gameObject.GetComponent<Monkey>();
						monkey.monkeyHP -= 1;
					}
				}
			}
			// Shotgun stuff
			if(shotgunAcquired && canShoot && hasShotgun && !audioPlaying && bulletsLeft > 0) {
				audio.PlayOneShot(audio_Shotgun);
				// Blocks further attacks for 0.4 s, until wait clears the flag.
				audioPlaying = true;
				StartCoroutine(wait());
				anim = shotgunSprite.GetComponent<Animator>();
				anim.SetBool("shot", true);
				StartCoroutine(waitForShot());
				bulletsLeft--;
				// Keeps the count at or above zero; once it reaches zero, Update sets outOfBullets
				// on the next frame.
				if(bulletsLeft <= 0) {
					bulletsLeft = 0;
				}
				if (Physics.Raycast (transform.position, fwd, out Hit, 3)) {
					if (Hit.collider.gameObject.CompareTag("Wall") || Hit.collider.gameObject.CompareTag("Glass") || Hit.collider.gameObject.CompareTag("Monkey") || Hit.collider.gameObject.CompareTag("CrackedWall") || Hit.collider.gameObject.CompareTag("Snake") || Hit.collider.gameObject.CompareTag("Turret")) {
						Debug.DrawRay (transform.position, transform.forward, Color.yellow); //forward will be yellow line
						Instantiate(shotgunHitEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
					}
					// Glass and CrackedWall are handled alike: their BoxCollider is disabled so
					// they stop blocking raycasts, their own AudioSource plays, and their animator
					// gets shattered.
					if (Hit.collider.gameObject.CompareTag("Glass")) {
						anim2 = Hit.collider.gameObject.GetComponent<Animator>();
						glassCollider = Hit.collider.gameObject.GetComponent<BoxCollider>();
						glassCollider.enabled = false;
						Hit.collider.gameObject.audio.Play();
						anim2.SetBool("shattered", true);
					}
					if (Hit.collider.gameObject.CompareTag("CrackedWall")) {
						anim2 = Hit.collider.gameObject.GetComponent<Animator>();
						glassCollider = Hit.collider.gameObject.GetComponent<BoxCollider>();
						glassCollider.enabled = false;
						Hit.collider.gameObject.audio.Play();
						anim2.SetBool("shattered", true);
					}
					if (Hit.collider.gameObject.CompareTag("Snake")) {
						Instantiate(bloodEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						snake = Hit.collider.gameObject.GetComponent<Snake>();
						snake.snakeHP -= shotgunDamage;
					}
					if (Hit.collider.gameObject.CompareTag("Snake2")) {
						Instantiate(bloodBlueEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						snake = Hit.collider.gameObject.GetComponent<Snake>();
						snake.snakeHP -= shotgunDamage;
					}
					// A turret gets blue blood and loses shotgunDamage; knife hits on a turret
					// only make the wall sound and spark.
					if (Hit.collider.gameObject.CompareTag("Turret")) {
						Instantiate(bloodBlueEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						print ("hitturret");
						turret = Hit.collider.gameObject.GetComponent<Turret>();
						turret.turretHP -= shotgunDamage;
					}
					if (Hit.collider.gameObject.CompareTag("Monkey")) {
						Instantiate(bloodRedEffect, Hit.point, Quaternion.LookRotation(Hit.normal));
						monkey = Hit.collider.gameObject.GetComponent<Monkey>();
						monkey.monkeyHP -= 1;
					}
				}
			}
		}


	}
	public void OnGUI() {
		GUI.skin = mySkin;
		// Font size is 6 percent of screen height; for example, 1080 px gives 65 px.
		GUI.skin.label.fontSize = System.Convert.ToInt32(Screen.height * 0.06);
		if(!menuScript.inMainMenu) {
			// Only one weapon is drawn, so if both flags or neither are set, nothing appears.
			if(hasShotgun && !hasKnife) {
				// Positions are fractions of screen size, so the layout keeps its shape at any
				// resolution; for example, a width of 1920 puts the count label at x 1740.
				GUI.Label(new Rect(System.Convert.ToInt32(Screen.width * 0.906), System.Convert.ToInt32(Screen.height * 0.82), 
					Screen.width / 16, Screen.width / 16), "" + bulletsLeft);
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.9), System.Convert.ToInt32(Screen.height * 0.845), 
					Screen.width /12, Screen.width/12), shotgunTex, ScaleMode.StretchToFill, true, 0);
				if(outOfBullets) {
					GUI.Label(new Rect(System.Convert.ToInt32(Screen.width * 0.5), System.Convert.ToInt32(Screen.height * 0.45),
						Screen.width / 2, Screen.width / 2), "Out of Bullets");
				}
			}
			if(hasKnife && !hasShotgun) {
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.9), System.Convert.ToInt32(Screen.height * 0.85), 
				Screen.width /12, Screen.width/12), knifeTex, ScaleMode.StretchToFill, true, 0);
			}
		}
	}
	/// <summary>
	/// Restores the knife-only loadout with 8 shells and shows the matching sprite.
	/// </summary>
	public void Respawn() {
		hasShotgun = false;
		hasKnife = true;
		canShoot = false;
		canStab = true;
		shotgunSprite.SetActive(false);
		knifeSprite.SetActive(true);
		shotgunAcquired = false;
		bulletsLeft = 8;
	}
	/// <summary>
	/// Clears the animator bool after 0.3 s so the animation can play again; anim is reassigned on
	/// each attack.
	/// </summary>
	IEnumerator waitForShot() {
			yield return new WaitForSeconds(.3f);
			anim.SetBool("shot", false);
	}
	IEnumerator waitForStabbed() {
			yield return new WaitForSeconds(.3f);
			anim.SetBool("stabbed", false);
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(0.4f);
		audioPlaying = false;
	}
	IEnumerator wait2() {	
		yield return new WaitForSeconds(0.4f);
		audioPlaying = false;
	}
	/// <summary>
	/// Sets audioPlaying itself, so a wall hit keeps attacks blocked for 0.2 s, just like
	/// stabSound.
	/// </summary>
	IEnumerator wait3() {
		audio.pitch = Random.Range(0.99f, 1.01f);
		audioPlaying = true;
		audio.PlayOneShot(audio_WallKnife);
		yield return new WaitForSeconds(0.2f);
		audioPlaying = false;
	}
	IEnumerator stabSound() {
		audio.pitch = Random.Range(0.95f, 1.05f);
		audioPlaying = true;
		audio.PlayOneShot(audio_Knife);
		yield return new WaitForSeconds(0.2f);
		audioPlaying = false;
	}
}
