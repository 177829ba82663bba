/*
 * Ends a level when the player enters this trigger. It records which level was finished in the
 * Menu component, switches to the main menu with stats shown, resets the level and frees the
 * cursor. Update fetches the player's components again each frame so the handler uses current
 * references.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {
	public GameObject player;
	public Player playerScript;
	public Rigidbody playerRB;
	public MyReset resetScript;
	public GameObject level2Spawn;
	public GameObject level3Spawn;
	public bool level1end;
	public bool level2end;
	public bool level3end;
	public Menu menuScript;
	public MouseLook mouselookScript;
	public Score scoreScript;
	public Timer timerScript; 
	void Update() {
		player = GameObject.FindGameObjectWithTag("Player");
		playerScript = player.GetComponent<Player>();
		playerRB = player.GetComponent<Rigidbody>();
		resetScript = player.GetComponent<MyReset>();
		menuScript = player.GetComponent<Menu>();
		scoreScript = player.GetComponent<Score>();
		timerScript = player.GetComponent<Timer>();
		mouselookScript = player.GetComponent<MouseLook>();
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			// Each flag that is set marks its level completed and clears the other two; if several
			// flags are set, the last one checked wins.
			if(level1end) {
				menuScript.completedLevel1 = true;
				menuScript.completedLevel2 = false;
				menuScript.completedLevel3 = false;
			}
			if(level2end) {
				menuScript.completedLevel2 = true;
				menuScript.completedLevel1 = false;
				menuScript.completedLevel3 = false;
			}
			if(level3end) {
				menuScript.completedLevel3 = true;
				menuScript.completedLevel2 = false;
				menuScript.completedLevel1 = false;
			}
			EndOfLevel();
		}
	}
	public void EndOfLevel() {
		menuScript.inMainMenu = true;
		menuScript.showStats = true;
		resetScript.ResetLevel();
		mouselookScript.unlockCursor();
		
	}
}
