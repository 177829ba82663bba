/*
 * Holds the player's keys and hit points and draws them as a HUD. Update clamps playerHP to 0
 * through playerMaxHP, and when it reaches zero, marks the player dead and asks MyReset to reset
 * the level. Door reads the key flags, and Bullet subtracts from playerHP.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {
	public bool hasGreenKey;
	public bool hasPurpleKey;
	public bool hasOrangeKey;
	public Texture greenKeyTexture;
	public Texture purpleKeyTexture;
	public Texture orangeKeyTexture;
	public Texture heartTexture;
	public Texture heartContainerTexture;
	public int playerHP;
	public int playerMaxHP;
	public bool dead;
	
	public MyReset resetScript;
	public GameObject player;
	public Menu menuScript;
	
	void Start() {
		player = GameObject.FindGameObjectWithTag("Player");
		resetScript = player.GetComponent<MyReset>();
		menuScript = player.GetComponent<Menu>();
	}
	
	void Update() {
		if(playerHP > playerMaxHP) {
			playerHP = playerMaxHP;
		}
		if(playerHP < 0) {
			playerHP = 0;
		}
		if(playerHP == 0) {
			dead = true;
		}
		// dead stays true until Respawn clears it, so ResetLevel is called every frame until then.
		if(dead) {
			print ("dead");
			resetScript.ResetLevel();
		}
	}
	
	public void Respawn() {
		hasGreenKey = false;
		hasPurpleKey = false;
		hasOrangeKey = false;
		dead = false;
		// Refills to 3 hearts regardless of playerMaxHP.
		playerHP = 3;
	}
	/// <summary>
	/// Clears only the keys, leaving HP and dead unchanged.
	/// </summary>
	public void RespawnMenu() {
		hasGreenKey = false;
		hasPurpleKey = false;
		hasOrangeKey = false;
	}
	public void OnGUI() {
		if(!menuScript.inMainMenu) {
			// Draws 8 empty containers from right to left, spaced 5 percent of the width apart,
			// then full hearts over the first playerHP slots; for example, a width of 1600 puts
			// heart 1 at x 1488.
			for (int horloop = 1; horloop <= 8; horloop++) {
			GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width - Screen.width * (.05 * horloop + .02)), Screen.height / 32, 
					Screen.width/16, Screen.width/16), heartContainerTexture, ScaleMode.StretchToFill, true, 0);
			}
			for (int horloop = 1; horloop <= playerHP; horloop++) {
				GUI.DrawTexture(new Rect(System.Convert.ToInt32(Screen.width - Screen.width * (.05 * horloop + .02)), Screen.height / 32, 
						Screen.width/16, Screen.width/16), heartTexture, ScaleMode.StretchToFill, true, 0);
			}
			if(hasGreenKey) {
				GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/4 - Screen.width/8 - Screen.width/9, System.Convert.ToInt32(Screen.height * .04), 
					Screen.width/16, Screen.width/16), greenKeyTexture, ScaleMode.StretchToFill, true, 0);
			}
			if(hasPurpleKey) {
				GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/4 - Screen.width/8 - Screen.width/16, System.Convert.ToInt32(Screen.height * .04), 
					Screen.width/16, Screen.width/16), purpleKeyTexture, ScaleMode.StretchToFill, true, 0);
			}
			if(hasOrangeKey) {
				GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/4 - Screen.width/13 - Screen.width/16, System.Convert.ToInt32(Screen.height * .04), 
					Screen.width/16, Screen.width/16), orangeKeyTexture, ScaleMode.StretchToFill, true, 0);
			}
		}
	}
}
