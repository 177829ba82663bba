/*
 * Counts seconds since timer was last zeroed, including time spent in the menu. Outside the main
 * menu it draws the count as minutes:seconds at the top of the screen and copies that text into
 * publicNiceTime.
 */
using UnityEngine;
using System;

public class Timer : MonoBehaviour {

	public float timer;
	public int timerInt;
	public GUISkin mySkin;
	public GameObject player;
	public Menu menuScript;
	public string publicNiceTime;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		menuScript = player.GetComponent<Menu> ();
	}
	
	// Update is called once per frame
	void Update () {

		timer = timer + Time.deltaTime; 

		// Convert.ToInt32 rounds to nearest, so 2.6 s gives 3.
		timerInt = Convert.ToInt32 (timer);

	}
	
	public void OnGUI()
	{	
		
		GUI.skin = mySkin; 

		GUI.skin.label.fontSize = Convert.ToInt32 (Screen.height * .04);

		// Example: timer 125.7 gives minutes 2 and seconds 5, shown as 02:05.
		int minutes = Mathf.FloorToInt(timer / 60F);
		
		int seconds = Mathf.FloorToInt(timer - minutes * 60);
		
		string niceTime = string.Format("{00:00}:{1:00}", minutes, seconds);

		if (menuScript.inMainMenu == false) {
			GUI.Label(new Rect(0,Convert.ToInt32(Screen.height * .001),Screen.width,Screen.width/10), "" + niceTime );
			publicNiceTime = niceTime;
		}
	}
}
