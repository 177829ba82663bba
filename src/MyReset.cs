/*
 * Resets the level by putting tagged scene objects back to their starting state. Start gathers
 * each tagged group and the player's components once. ResetLevel and ResetLevelAfterSelectingLevel
 * then share the same per-object loops: most objects get their Respawn call, while glass and
 * cracked walls have their "shattered" animator flag cleared and their collider re-enabled. The
 * two entry points differ only in how they treat the menu, cursor, player position, inventory and
 * score.
 */
using UnityEngine;


public class MyReset : MonoBehaviour
{
	public GameObject player;
	/// <summary>
	/// enemies holds the "Snake"-tagged objects and enemies2 the "Snake2"-tagged ones; both carry a
	/// Snake component and get the same Respawn call.
	/// </summary>
	public GameObject[] enemies;
	public GameObject[] enemies2;
	public GameObject[] monkeys;
	public GameObject[] hearts;
	public GameObject[] glasses;
	public GameObject[] crackedWalls;
	public GameObject[] cards;
	public GameObject[] shotguns;
	public GameObject[] doors;
	public GameObject[] shells;
	public GameObject[] bananas;
	public GameObject[] turrets;
	public Animator anim;
	/// <summary>
	/// These and anim are scratch fields reused by each loop pass, so after a reset they only point
	/// at the last glass or wall handled.
	/// </summary>
	public BoxCollider glassCollider;
	public BoxCollider crackedWallCollider;
	public string thisIsTheTag;
	public Snake snakeScript;
	public ItemHeart heartScript;
	public Monkey monkeyScript;
	public Inventory inventoryScript;
	public ItemKeyCard cardScript;
	public ItemShotgun shotgunScript;
	public Guns gunsScript;
	public Door doorScript;
	public Player playerScript;
	public Shells shellScript;
	public Rigidbody playerRB;
	public Timer timerScript;
	public ItemBanana bananaScript;
	public Score scoreScript;
	public Menu menuScript;
	public MouseLook mouselookScript;
	public Turret turretScript;



	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so anything inactive or created after
	/// this point is never reset. A missing "Player" object leaves player null and the GetComponent
	/// calls below throw.
	/// </summary>
	void Start () {
		glasses = GameObject.FindGameObjectsWithTag("Glass");
		crackedWalls = GameObject.FindGameObjectsWithTag("CrackedWall");
		player = GameObject.FindGameObjectWithTag("Player");
		inventoryScript = player.GetComponent<Inventory>();
		gunsScript = player.GetComponent<Guns>();
		playerScript = player.GetComponent<Player>();
		timerScript = player.GetComponent<Timer>();
		scoreScript = player.GetComponent<Score>();
		menuScript = player.GetComponent<Menu>();
		mouselookScript = player.GetComponent<MouseLook>();
		enemies = GameObject.FindGameObjectsWithTag("Snake");
		enemies2 = GameObject.FindGameObjectsWithTag("Snake2");
		monkeys = GameObject.FindGameObjectsWithTag("Monkey");
		doors = GameObject.FindGameObjectsWithTag("Door");
		cards = GameObject.FindGameObjectsWithTag("Card");
		hearts = GameObject.FindGameObjectsWithTag("Heart");
		shells = GameObject.FindGameObjectsWithTag ("Shells");
		bananas = GameObject.FindGameObjectsWithTag ("Banana");
		turrets = GameObject.FindGameObjectsWithTag ("Turret");
		playerRB = player.GetComponent<Rigidbody>();
	}

	public void ResetLevel () {

		menuScript.inMainMenu = true;
		mouselookScript.unlockCursor();
		// Only the position is copied from playerSpawn; the facing is kept, unlike Player.Start,
		// which copies both.
		player.transform.position = playerScript.playerSpawn.transform.position;
		// These three undo a kinematic, non-colliding or immobile player, so physics and the
		// movement keys act on the body again from the next frame.
		playerRB.isKinematic=false;
		playerRB.detectCollisions = true;
		playerScript.canMove = true;
		// This menu path uses RespawnMenu, while the level-select path calls Inventory.Respawn.
		inventoryScript.RespawnMenu();
		gunsScript.Respawn();
		timerScript.timer=0.0f;
		scoreScript.Respawn();
		foreach(GameObject banana in bananas)
		{
			bananaScript = banana.gameObject.GetComponent<ItemBanana>();
			bananaScript.Respawn();
		}
		foreach(GameObject shell in shells)
		{
			shellScript = shell.gameObject.GetComponent<Shells>();
			shellScript.Respawn();
		}
		foreach(GameObject door in doors)
		{
			doorScript = door.gameObject.GetComponent<Door>();
			doorScript.Respawn();
		}
		foreach(GameObject shotgun in shotguns)
		{
			shotgunScript = shotgun.gameObject.GetComponent<ItemShotgun>();
			shotgunScript.Respawn();
		}
		foreach(GameObject card in cards)
		{
			cardScript = card.gameObject.GetComponent<ItemKeyCard>();
			cardScript.Respawn();
		}
		// Glass and cracked walls get no Respawn call here; the animator's "shattered" flag and
		// the collider are the whole of their reset state. Monkey.Respawn clears "freed"
		// separately.
		foreach(GameObject glass in glasses)
		{
			anim = glass.gameObject.GetComponent<Animator>();
			anim.SetBool("shattered",false);
			glassCollider = glass.gameObject.GetComponent<BoxCollider>();
			glassCollider.enabled = true;
		}
		foreach(GameObject crackedWall in crackedWalls)
		{
			anim = crackedWall.gameObject.GetComponent<Animator>();
			anim.SetBool("shattered",false);
			crackedWallCollider = crackedWall.gameObject.GetComponent<BoxCollider>();
			crackedWallCollider.enabled = true;
		}
		foreach(GameObject enemy in enemies)
		{
			snakeScript = enemy.gameObject.GetComponent<Snake>();
			snakeScript.Respawn();
		}
		foreach(GameObject enemy2 in enemies2)
		{
			snakeScript = enemy2.gameObject.GetComponent<Snake>();
			snakeScript.Respawn ();
		}
		foreach(GameObject turret in turrets)
		{
			turretScript = turret.gameObject.GetComponent<Turret>();
			turretScript.Respawn();
		}
		foreach (GameObject heart in hearts)
		{
			heartScript = heart.gameObject.GetComponent<ItemHeart>();
			heartScript.Respawn();
		}
		foreach (GameObject monkey in monkeys)
		{
			monkeyScript = monkey.gameObject.GetComponent<Monkey>();
			monkeyScript.Respawn();
		}
	}
	/// <summary>
	/// Unlike ResetLevel, this locks the cursor, leaves inMainMenu and the player's position
	/// untouched, and zeroes score and bananasFound at once instead of relying on Score.Respawn's
	/// delayed, menu-gated reset.
	/// </summary>
	public void ResetLevelAfterSelectingLevel () {
		mouselookScript.lockCursor();
		playerRB.isKinematic=false;
		playerRB.detectCollisions = true;
		playerScript.canMove = true;
		inventoryScript.Respawn();
		gunsScript.Respawn();
		timerScript.timer=0.0f;
		scoreScript.score=0;
		scoreScript.bananasFound = 0;
		foreach(GameObject banana in bananas)
		{
			bananaScript = banana.gameObject.GetComponent<ItemBanana>();
			bananaScript.Respawn();
		}
		foreach(GameObject shell in shells)
		{
			shellScript = shell.gameObject.GetComponent<Shells>();
			shellScript.Respawn();
		}
		foreach(GameObject door in doors)
		{
			doorScript = door.gameObject.GetComponent<Door>();
			doorScript.Respawn();
		}
		foreach(GameObject shotgun in shotguns)
		{
			shotgunScript = shotgun.gameObject.GetComponent<ItemShotgun>();
			shotgunScript.Respawn();
		}
		foreach(GameObject card in cards)
		{
			cardScript = card.gameObject.GetComponent<ItemKeyCard>();
			cardScript.Respawn();
		}
		foreach(GameObject glass in glasses)
		{
			anim = glass.gameObject.GetComponent<Animator>();
			anim.SetBool("shattered",false);
			glassCollider = glass.gameObject.GetComponent<BoxCollider>();
			glassCollider.enabled = true;
		}
		foreach(GameObject crackedWall in crackedWalls)
		{
			anim = crackedWall.gameObject.GetComponent<Animator>();
			anim.SetBool("shattered",false);
			crackedWallCollider = crackedWall.gameObject.GetComponent<BoxCollider>();
			crackedWallCollider.enabled = true;
		}
		foreach(GameObject enemy in enemies)
		{
			snakeScript = enemy.gameObject.GetComponent<Snake>();
			snakeScript.Respawn();
		}
		foreach(GameObject enemy2 in enemies2)
		{
			snakeScript = enemy2.gameObject.GetComponent<Snake>();
			snakeScript.Respawn ();
		}
		foreach(GameObject turret in turrets)
		{
			turretScript = turret.gameObject.GetComponent<Turret>();
			turretScript.Respawn();
		}
		foreach (GameObject heart in hearts)
		{
			heartScript = heart.gameObject.GetComponent<ItemHeart>();
			heartScript.Respawn();
		}
		foreach (GameObject monkey in monkeys)
		{
			monkeyScript = monkey.gameObject.GetComponent<Monkey>();
			monkeyScript.Respawn();
		}
	}
}
