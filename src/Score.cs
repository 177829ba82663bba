/*
 * Holds the score that pickups and enemies add to and draws it bottom-left unless the main menu is
 * open. Respawn zeroes score and bananasFound 0.1 s after it is called.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Score : MonoBehaviour
{
	public int score;
	public GUISkin mySkin;
	public GameObject player;
	public Menu menuScript;
	public int bananasFound;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		menuScript = player.GetComponent<Menu> ();
	}

	void Update () {
		
	}
	public void OnGUI () {
		GUI.skin = mySkin;
		// The font scales with screen height: 1080 px gives 43.2, rounded to 43.
		GUI.skin.label.fontSize = Convert.ToInt32 (Screen.height * .04);
		if (menuScript.inMainMenu == false) {
			GUI.Label (new Rect (Convert.ToInt32 (Screen.width * .001), Convert.ToInt32 (Screen.height * .87), Screen.width / 5, Screen.width / 16), "Score: " + score);
		}
	}

	public void Respawn () {
		if (menuScript.inMainMenu == false) {
			StartCoroutine (wait ());
		}
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(.1f);
		bananasFound = 0;
		score = 0;	
	}
}
