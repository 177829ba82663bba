/*
 * Runs the title menu and the options screen with immediate-mode GUI, and starts each level.
 * Update applies the music and volume settings, rebuilds the button rectangles from the screen
 * size, handles Escape, and plays a hover sound once each time the cursor enters a button. OnGUI
 * draws buttons in those same rectangles and acts on clicks. While inMainMenu is true, each OnGUI
 * call strips the player's movement and weapons. A level button moves the player to that level's
 * spawn, arms them and clears inMainMenu.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
	public GUISkin exitSkin;
	public GUISkin level1Skin;
	public GUISkin level2Skin;
	public GUISkin level3Skin;
	public GUISkin optionSkin;
	public GUISkin backSkin;
	public GUISkin yupSkin;
	public GUISkin nopeSkin;
	public GUISkin soundSkin;
	public GUISkin soundSkin1;
	public GUISkin soundSkin2;
	public GUISkin soundSkin3;
	public GUISkin musicSkin;
	public GUISkin musicOffSkin;
	
	public Texture logo;
	public Texture bg;
	public Texture lvl1;
	public Texture lvl2;
	public Texture lvl3;
	public Texture lvlselect;
	public Texture exit;
	public Texture options;
	public Texture wasd;
	public Texture look;
	public Texture shoot;
	public Texture swap;
	public Texture esc;
	public Texture reset;
	public Texture space;
	public GameObject player;
	public MouseLook mouselookScript;
	public GameObject level1SpawnPoint;
	public GameObject level2SpawnPoint;
	public GameObject level3SpawnPoint;
	public bool inMainMenu = true;
	public MyReset resetScript;
	public Guns guns;
	public Player playerScript;
	public bool clickedExit = false;
	public bool inOptions = false;
	public bool inLevel1 = false;
	public bool inLevel2 = false;
	public bool inLevel3 = false;
	public Score scoreScript;
	public bool musicOn = true;
	public bool completedLevel1 = false;
	public bool completedLevel2 = false;
	public bool completedLevel3 = false;
	public Timer timerScript;
	/// <summary>
	/// These are one latch per hover sound. A latch is set when its clip plays and cleared in
	/// Update once the cursor leaves that rectangle, so each new entry plays the clip once.
	/// </summary>
	public bool audioPlaying = false;
	public bool audioPlaying2 = false;
	public bool audioPlaying3 = false;
	public bool audioPlaying4 = false;
	public bool audioPlaying5 = false;
	public bool audioPlaying6 = false;
	public bool audioPlaying7 = false;
	public bool audioPlaying8 = false;
	public bool audioPlaying9 = false;

	public AudioClip audio_select;
	public AudioClip audio_select2;
	public AudioClip audio_select3;
	public AudioClip audio_select4;
	public AudioClip audio_select5;

	
	/// <summary>
	/// Update rebuilds these every frame from the screen size, so they follow resolution changes.
	/// OnGUI uses the same rectangles for its buttons.
	/// </summary>
	private Rect exitRect;
	private Rect level1Rect;
	private Rect level2Rect;
	private Rect level3Rect;
	private Rect optionRect;
	private Rect yupRect;
	private Rect nopeRect;
	private Rect soundRect;
	private Rect musicRect;
	private Vector2 mouse;
	public Inventory inventoryScript;

	/// <summary>
	/// These are the volume level flags. Update keeps only one of them true and maps it to
	/// AudioListener.volume: 0 gives 0, 1 gives 0.35, 2 gives 0.75 and 3 gives 1.
	/// </summary>
	public bool soundIs3 = false;
	public bool soundIs2 = false;
	public bool soundIs1 = false;
	public bool soundIs0 = false;

	public bool showStats = false;

	/// <summary>
	/// Volume starts at full. Player, Score, Timer and Inventory are read from this menu's own
	/// GameObject. MouseLook, MyReset and Guns come from the object tagged Player.
	/// </summary>
	void Start()
	{
		soundIs3 = true;

		player = GameObject.FindGameObjectWithTag ("Player");
		// This parks the player at a fixed holding point while the menu is up. Escape sends the
		// player back to the same point.
		player.transform.position = new Vector3(500, 0.5f, 500);
		mouselookScript = player.GetComponent<MouseLook>();

		resetScript = player.GetComponent<MyReset>();

		guns = player.GetComponent<Guns>();
		playerScript = GetComponent<Player>();
		scoreScript = GetComponent<Score>();
		timerScript = GetComponent<Timer>();
		inventoryScript = GetComponent<Inventory>();

		inMainMenu = true;
	}
	void Update()
	{
		if (musicOn == true)
		{
			Camera.main.GetComponent<AudioSource>().enabled = true;
		}
		if (musicOn == false)
		{
			Camera.main.GetComponent<AudioSource>().enabled = false;
		}
		// OnGUI sets the next level's flag while the current one is still true. Update then clears
		// the old flag on its next pass. For example, with soundIs3 and soundIs2 both true, the
		// soundIs2 block sets volume to 0.75 and clears soundIs3, so the soundIs3 block is
		// skipped.
		if (soundIs0 == true)
		{
			AudioListener.volume = 0;
			soundIs1 = false;
			soundIs2 = false;
			soundIs3 = false;
		}
		if (soundIs1 == true)
		{
			AudioListener.volume = 0.35f;
			soundIs0 = false;
			soundIs2 = false;
			soundIs3 = false;
		}
		if (soundIs2 == true)
		{
			AudioListener.volume = 0.75f;
			soundIs0 = false;
			soundIs1 = false;
			soundIs3 = false;
		}
		if (soundIs3 == true)
		{
			AudioListener.volume = 1;
			soundIs0 = false;
			soundIs1 = false;
			soundIs2 = false;
		}

		// Buttons sit on a grid. Columns start at 22%, 36%, 50% and 64% of screen width, and rows
		// at 13%, 38% and 63% of height. Each button is a square whose side is 12.5% of the width.
		// At 1920×1080, exitRect comes out as x 422, y 680, 240×240 after Convert.ToInt32 rounds.
		exitRect = new Rect(System.Convert.ToInt32(Screen.width * 0.17 + Screen.width * .05), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		level1Rect = new Rect(System.Convert.ToInt32(Screen.width * 0.305 + Screen.width * .055), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		level2Rect = new Rect(System.Convert.ToInt32(Screen.width * 0.44 + Screen.width * .06), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		level3Rect = new Rect(System.Convert.ToInt32(Screen.width * 0.575 + Screen.width * .065), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		optionRect = new Rect(System.Convert.ToInt32(Screen.width * 0.575 + Screen.width * .065), System.Convert.ToInt32(Screen.height * .13), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		yupRect = new Rect(System.Convert.ToInt32(Screen.width * 0.305 + Screen.width * .055), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)); 
		nopeRect = new Rect(System.Convert.ToInt32(Screen.width * 0.44 + Screen.width * .06), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125));
		// soundRect shares nopeRect's cell. They never appear together: the exit confirmation
		// buttons are drawn only outside options, and the sound button only inside options.
		soundRect = new Rect(System.Convert.ToInt32(Screen.width * 0.44 + Screen.width * .06), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125));
		musicRect = new Rect(System.Convert.ToInt32(Screen.width * 0.575 + Screen.width * .065), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125));

	// Escape is handled in the menu as well as in a level. When leaving a level, it first clears
	// showStats and the completion flags, so no results panel appears. It then shows the menu,
	// resets the level, frees the cursor and parks the player.
	if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (inMainMenu == false)
				{
					showStats = false;
					completedLevel1 = false;
					completedLevel2 = false;
					completedLevel3 = false;
				}
				inMainMenu = true;
				resetScript.ResetLevel();
				mouselookScript.unlockCursor();
				player.transform.position = new Vector3(500, 0.5f, 500);
			}


		// While the menu is shown, all inLevel flags stay cleared. A level button sets its own
		// flag in the same step that clears inMainMenu.
		if (inMainMenu == true)
		{
			inLevel1 = false;
			inLevel2 = false;
			inLevel3 = false;
		}

		// Input.mousePosition counts y upward from the bottom, while GUI rectangles count downward
		// from the top, so y is flipped. At a screen height of 1080, a cursor at y 1000 maps to
		// 80.
		mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		if (inMainMenu == true)
		{
			if (inOptions == false)
			{
				if (exitRect.Contains(mouse))
				{
					if (audioPlaying == false)
					{
						audio.PlayOneShot(audio_select4);
					audioPlaying = true;
					}
				}

				if (!exitRect.Contains(mouse))
				{
					audioPlaying = false;
				}

				if (level1Rect.Contains(mouse))
				{
					if (audioPlaying2 == false)
					{
						audio.PlayOneShot(audio_select);
						audioPlaying2 = true;
					}
				}
				
				if (!level1Rect.Contains(mouse))
				{
					audioPlaying2 = false;
				}

				if (level2Rect.Contains(mouse))
				{
					if (audioPlaying3 == false)
					{
						audio.PlayOneShot(audio_select2);
						audioPlaying3 = true;
					}
				}
				
				if (!level2Rect.Contains(mouse))
				{
					audioPlaying3 = false;
				}

				if (level3Rect.Contains(mouse))
				{
					if (audioPlaying4 == false)
					{
						audio.PlayOneShot(audio_select3);
						audioPlaying4 = true;
					}
				}
				
				if (!level3Rect.Contains(mouse))
				{
					audioPlaying4 = false;
				}

				// The yes and no hover sounds apply only after the exit button has been clicked
				// and the confirmation buttons are showing.
				if (clickedExit == true)
				{
					if (yupRect.Contains(mouse))
					{
						if (audioPlaying6 == false)
						{
							audio.PlayOneShot(audio_select5);
							audioPlaying6 = true;
						}
					}
					
					if (!yupRect.Contains(mouse))
					{
						audioPlaying6 = false;
					}

					if (clickedExit == true)
					{
						if (nopeRect.Contains(mouse))
						{
							if (audioPlaying7 == false)
							{
								audio.PlayOneShot(audio_select3);
								audioPlaying7 = true;
							}
						}
						
						if (!nopeRect.Contains(mouse))
						{
							audioPlaying7 = false;
						}
					}
				}
			}
			// This hover check runs whether or not options are open, because the back button uses
			// the same cell as optionRect.
			if (optionRect.Contains(mouse))
			{
				if (audioPlaying5 == false)
				{
					audio.PlayOneShot(audio_select5);
					audioPlaying5 = true;
				}
			}
			
			if (!optionRect.Contains(mouse))
			{
				audioPlaying5 = false;
			}

			if (inOptions == true)
			{
				if (soundRect.Contains(mouse))
				{
					if (audioPlaying8 == false)
					{
						audio.PlayOneShot(audio_select);
						audioPlaying8 = true;
					}
				}
				
				if (!soundRect.Contains(mouse))
				{
					audioPlaying8 = false;
				}

				if (musicRect.Contains(mouse))
				{
					if (audioPlaying9 == false)
					{
						audio.PlayOneShot(audio_select2);
						audioPlaying9 = true;
					}
				}
				
				if (!musicRect.Contains(mouse))
				{
					audioPlaying9 = false;
				}
			}
		}
	}

	/// <summary>
	/// A coroutine that clears the exit button's hover latch after 0.2 seconds.
	/// </summary>
	private IEnumerator wait()
	{
		yield return new WaitForSeconds(0.2f);
		audioPlaying = false;
	}
	
	/// <summary>
	/// Unity can call OnGUI more than once per frame. HaltMovement repeats on every call while the
	/// menu is up. A level button therefore clears inMainMenu after granting its loadout, so that
	/// later calls stop removing it.
	/// </summary>
	public void OnGUI()	
	{
		if (inMainMenu == true)
		{
			HaltMovement();
			// The background is drawn Screen.width tall, so on a landscape screen it runs past the
			// bottom edge.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.width), bg);

			GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.17 + Screen.width * .05), System.Convert.ToInt32(Screen.height * .13), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), logo); 
			if (inOptions == false)
			{
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.17 + Screen.width * .05), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), lvlselect); 
			}

			if (inOptions == false)
			{
				GUI.skin = exitSkin;
				if (GUI.Button(exitRect, string.Empty))
				{
					clickedExit = true;
				}
			}
			if (inOptions == false)
			{
				GUI.skin = level1Skin;
				if (GUI.Button(level1Rect, string.Empty))
				{
					// Each level sets its own facing through yRotation. Level 1 starts with the
					// knife. Levels 2 and 3 instead receive the shotgun loadout.
					player.transform.position = level1SpawnPoint.transform.position;
					mouselookScript.lockCursor();
					mouselookScript.yRotation = 90;
					MoveAgainWithKnife();
					resetScript.ResetLevelAfterSelectingLevel();
					inLevel1 = true;
					inMainMenu = false;
				}
			}
			if (inOptions == false)
			{
				GUI.skin = level2Skin;
				if (GUI.Button(level2Rect, string.Empty))
				{
					player.transform.position = level2SpawnPoint.transform.position;
					mouselookScript.lockCursor();
					mouselookScript.yRotation = 180;
					MoveAgain();
					resetScript.ResetLevelAfterSelectingLevel();
					// GiveShotgun runs after the level reset, so its writes to Guns are the last
					// ones made during this click.
					GiveShotgun();
					inLevel2 = true;
					inMainMenu = false;
				}
			}
			if (inOptions == false)
			{
				GUI.skin = level3Skin;
				if (GUI.Button(level3Rect, string.Empty))
				{
					player.transform.position = level3SpawnPoint.transform.position;
					mouselookScript.lockCursor();
					mouselookScript.yRotation = 0;
					MoveAgain();
					resetScript.ResetLevelAfterSelectingLevel();
					GiveShotgun();
					inLevel3 = true;
					inMainMenu = false;
				}
			}
			if (inOptions == false)
			{
				GUI.skin = optionSkin;
				if (GUI.Button(optionRect, string.Empty))
				{
					inOptions = true;
				}
			}

			// The options screen shows the control textures in place of the level row and turns
			// the options cell into a back button. Back also cancels a pending exit confirmation.
			if (inOptions == true)
			{
				GUI.skin = backSkin;
				if (GUI.Button(new Rect(System.Convert.ToInt32(Screen.width * 0.575 + Screen.width * .065), System.Convert.ToInt32(Screen.height * .13), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), string.Empty))
				{
					inOptions = false;
					clickedExit = false;
				}
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.17 + Screen.width * .05), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), wasd);
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.305 + Screen.width * .055), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), look); 
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.44 + Screen.width * .06), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), shoot); 
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.575 + Screen.width * .065), System.Convert.ToInt32(Screen.height * .38), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), swap);
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.17 + Screen.width * .05), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), esc);
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width * 0.305 + Screen.width * .055), System.Convert.ToInt32(Screen.height * .63), System.Convert.ToInt32(Screen.width * .125), System.Convert.ToInt32(Screen.width * .125)), space);
				// The sound button steps through 3, 2, 1, 0 and back to 3, which is full volume,
				// 0.75, 0.35, mute and full again. Its skin shows the current level.
				if (soundIs3)
				{
					GUI.skin = soundSkin3;
					if (GUI.Button(soundRect, string.Empty))
					{
						soundIs2 = true;
					}
				}
				if (soundIs2)
				{
					GUI.skin = soundSkin2;
					if (GUI.Button(soundRect, string.Empty))
					{
						soundIs1 = true;
					}
				}
				if (soundIs1)
				{
					GUI.skin = soundSkin1;
					if (GUI.Button(soundRect, string.Empty))
					{
						soundIs0 = true;
					}
				}
				if (soundIs0)
				{
					GUI.skin = soundSkin;
					if (GUI.Button(soundRect, string.Empty))
					{
						// soundIs0 is cleared here because Update checks soundIs0 before soundIs3.
						// Otherwise Update would clear the new soundIs3 and leave the volume at 0.
						soundIs3 = true;
						soundIs0 = false;
					}
				}
				// The music button toggles musicOn. Update then enables or disables the main
				// camera's AudioSource to match.
				if (musicOn == true)
				{
					GUI.skin = musicSkin;
					if (GUI.Button(musicRect, string.Empty))
					{
						musicOn = false;
					}
				}
				if (musicOn == false)
				{
					GUI.skin = musicOffSkin;
					if (GUI.Button(musicRect, string.Empty))
					{
						musicOn = true;
					}
				}
					
					
				}
			
			
			GUI.skin.label.fontSize = System.Convert.ToInt32(Screen.width * .03);
				if (clickedExit && inOptions == false)
				{
					GUI.skin = yupSkin;
					if (GUI.Button(yupRect, string.Empty))
					{
						// Quit is called only outside the editor and the web player. In those two,
						// the yes button does nothing.
						if (!Application.isEditor && !Application.isWebPlayer)
						{
							Application.Quit();
						}
					}
					GUI.skin = nopeSkin;
					if (GUI.Button(nopeRect, string.Empty))
					{
						clickedExit = false;
					}
				}
			// The results panel appears only when the player is alive and a completion flag is
			// set. Bananas are shown out of a fixed 5.
			if (inventoryScript.dead == false)
			{
				if (completedLevel1 || completedLevel2 || completedLevel3)
				{
					showStats = true;

					GUI.skin = yupSkin;
					GUI.skin.label.fontSize = System.Convert.ToInt32(Screen.height * .04);
					if (completedLevel1 == true)
					{
						GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.115), Screen.width /5, Screen.width /16), ("Level: Prison"));
					}
					if (completedLevel2 == true)
					{
						GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.115), Screen.width /5, Screen.width /16), ("Level: Freezer"));
					}
					if (completedLevel3 == true)
					{
						GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.115), Screen.width /5, Screen.width /16), ("Level: Hell?"));
					}
					GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.165), Screen.width /5, Screen.width /16), ("Time: " + timerScript.publicNiceTime));
					GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.215), Screen.width /5, Screen.width /16), ("Score: " + scoreScript.score));
					GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.36), System.Convert.ToInt32(Screen.height * 0.265), Screen.width /5, Screen.width /16), ("Bananas found: " + scoreScript.bananasFound + "/5"));
				}
			}
				// The footer is drawn on every menu pass. backSkin's label font is set to 3% of
				// screen height, and the death message then raises it to 4%. At a height of 1080
				// that gives 32 and 43.
				GUI.skin = backSkin;
				GUI.skin.label.fontSize = System.Convert.ToInt32(Screen.height * .03);
				GUI.Label (new Rect (0, System.Convert.ToInt32(Screen.height * .86), Screen.width, Screen.height /6), ("A game by Sam Doe, made for 7DFPS 2014 (7dfps.com) \nwww.gamestudio.example"));
				if (inventoryScript.dead == true)
				{
					GUI.skin.label.fontSize = System.Convert.ToInt32(Screen.height * .04);
					GUI.Label (new Rect(System.Convert.ToInt32(Screen.width * 0.33), System.Convert.ToInt32(Screen.height * 0.115), Screen.width /5, Screen.width /16), ("You died... :("));
				}
			}
		}

	/// <summary>
	/// Turns off movement and both weapons. bulletsLeft and shotgunAcquired are left unchanged.
	/// </summary>
	void HaltMovement ()
	{
		playerScript.canMove = false;
		guns.canShoot = false;
		guns.canStab = false;
		guns.hasShotgun = false;
		guns.hasKnife = false;
	}

	/// <summary>
	/// Restores movement only. For levels 2 and 3, the weapon state is set by GiveShotgun later in
	/// the same click.
	/// </summary>
	void MoveAgain ()
	{
		playerScript.canMove = true;
	}
	/// <summary>
	/// Restores movement with the knife: stabbing is on and the shotgun is off. canShoot is not
	/// changed, so it stays false from HaltMovement.
	/// </summary>
	void MoveAgainWithKnife ()
	{
		playerScript.canMove = true;
		guns.canStab = true;
		guns.hasShotgun = false;
		guns.hasKnife = true;
	}

	void OnMouseEnter ()
	{
		print ("?");
	}

	/// <summary>
	/// Sets the same Guns fields and sprites as the shotgun pickup, and also loads 8 into
	/// bulletsLeft.
	/// </summary>
	void GiveShotgun ()
	{
		guns.hasShotgun = true;
		guns.shotgunAcquired = true;
		guns.hasKnife = false;
		guns.canStab = false;
		guns.canShoot = true;
		guns.shotgunSprite.SetActive(true);
		guns.knifeSprite.SetActive(false);
		guns.bulletsLeft = 8;
	}
}
