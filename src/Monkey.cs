/*
 * Tracks a caged monkey. Once its glass shows the glass005 sprite, the animator's "freed" flag is
 * set after 0.3 s, and that adds 15 to the player's Score once. When HP reaches 0 it plays its
 * death state, turns off its collider and takes 15 off once. The scored and scored2 flags hold
 * those one-time changes until Respawn clears them and restores 1 HP.
 */
using UnityEngine;
using System.Collections;

public class Monkey : MonoBehaviour
{
	public GameObject player;
	public GameObject glass;
	public SpriteRenderer glassSpriteRenderer;
	public Sprite glass005;
	public Sprite glass001;
	Animator anim;
	public bool dead;
	public bool prisoner = true;
	public BoxCollider col;
	public Score scoreScript;
	public bool scored;
	public bool scored2;
	public int monkeyHP = 1;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		scoreScript = player.GetComponent<Score>();
	}
	
	void Update () {
		anim = GetComponent<Animator> ();
		glassSpriteRenderer = glass.GetComponent<SpriteRenderer> ();
		if (prisoner == true) {
			if (glassSpriteRenderer.sprite == glass005) {
				StartCoroutine(waitAndFreed());
			}
			if (glassSpriteRenderer.sprite == glass001) {
				anim.SetBool("freed",false);
			}
		}
		// Clamping first means overkill such as monkeyHP = -2 still ends at 0 and reaches the dead
		// branch below.
		if (monkeyHP < 0) {
						monkeyHP = 0;
				}
		if (monkeyHP > 0)
						dead = false;
		if (monkeyHP == 0) {
			dead = true;
			anim.SetBool("dead", true);
		}
		// scored2 makes the +15 for freeing happen once per run; Respawn clears it.
		if (anim.GetBool ("freed") == true && scored2 == false) {
			scoreScript.score += 15;
			scored2 = true;
		}
		//if dead the monkey doesn't give the player points
		if (dead == true) {
			col = gameObject.GetComponent<BoxCollider> ();
			col.enabled = false;
			if (scored == false) {
				scoreScript.score -= 15;
				scored = true;
			}
		}
	}

	public void Respawn() {
		monkeyHP = 1;
		col = gameObject.GetComponent<BoxCollider> ();
		col.enabled = true;
		anim.SetBool ("freed", false);
		anim.SetBool ("dead", false);
		scored = false;
		scored2 = false;
	}
	
	IEnumerator waitAndFreed() {
		yield return new WaitForSeconds(0.3f);
		anim.SetBool ("freed", true);
		
	}
}
