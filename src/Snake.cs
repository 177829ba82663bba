using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Enemy that chases the player on the NavMesh, shoots when it sees the player in range, and drains
/// HP on contact.
/// </summary>
public class Snake : MonoBehaviour
{
	public GameObject player;
	public bool onTrigger;
	bool draining;
	Animator anim;
	public Transform target;
	public float moveSpeed;
	public Transform myTransform;
	public Inventory inventory;
	public int snakeHP;
	int snakeHPAtStart;
	public bool dead;
	public BoxCollider col;
	public CapsuleCollider col2;
	NavMeshAgent agent; // Reference to the NavMeshAgent component
	RaycastHit Hit;
	public float gunRange;
	public float followRange;
	public bool inRange;
	public Transform bullet; 
	public Transform gun;
	public float shootInterval;
	public Vector3 startPoint;
	public bool playerInSight;
	public float dist2;
	public bool scored;
	public Score scoreScript;
	public Menu menuScript;
	public bool canShoot = true;
	void Awake ()
	{
		// Done in Awake so the starting HP and position are recorded before any Start or Respawn
		// reads them.
		snakeHPAtStart = snakeHP;
		myTransform = transform;
		agent = GetComponent<NavMeshAgent> (); // Gets and stores reference to NavMeshAgent component attached to this GameObject.
		startPoint = transform.position;
		player = GameObject.FindGameObjectWithTag("Player");
		scoreScript = player.GetComponent<Score>();
		menuScript = player.GetComponent<Menu>();
	}

		
	void Update ()
	{
		// While the menu is open the snake is held at its start point every frame.
		if (menuScript.inMainMenu == true) {
			transform.position = startPoint;		
		}
		anim = GetComponent<Animator> ();
		inventory = player.GetComponent<Inventory> ();
		if (snakeHP < 0) {
						snakeHP = 0;
				}
		if (snakeHP > 0)
						dead = false;
		if (snakeHP == 0) {
			dead = true;
			anim.SetBool("dead", true);
		}
		//if snake not dead, follows player
		if (dead == false) {
			float distance = Vector3.Distance (target.position, transform.position);
			if(distance < followRange)
			{
				anim.SetBool ("moving", true);
				//makes the player the target destination with its navmeshagent
				agent.SetDestination (target.position);
			}
			// At exactly followRange neither branch runs, and the animator keeps its previous
			// state.
			if(distance > followRange)
			{
				anim.SetBool("moving", false);
			}
		}
		//if dead the enemy stops, stops giving points, and isn't on collision anymore
		if (dead == true) {
			col = gameObject.GetComponent<BoxCollider>();
			col2 = gameObject.GetComponent<CapsuleCollider>();
			col.enabled = false;
			col2.enabled = false;
			agent.enabled = false;
			canShoot = false;
			inRange = false;
			onTrigger = false;
			// A kill gives 10 points once; scored is cleared in Respawn.
			if (scored == false) {
				scoreScript.score += 10;
				scored = true;
			}
		}

		dist2 = Vector3.Distance(transform.position, target.position);
		//draws the raycast to check whether player is in sight
		if (Physics.Raycast(transform.position, transform.forward, out Hit, 5)) {
			if (Hit.collider.gameObject.CompareTag("Player")) {
				playerInSight = true;
				
			}else{
				playerInSight = false;
			}
		}else{
			playerInSight = false;
		}
		//starts coroutine when enemy is in range, player in sight, and it's alive
		if (playerInSight == true) {
			if (dist2 <= gunRange && dead == false) {
				inRange = true;
			}
			// canShoot stays false during the cooldown, so only one shooting coroutine is in
			// flight.
			if (inRange == true && dead == false && canShoot == true) {
				gunDamage();
			}
		}
		//makes the variable inRange false if the player is out of enemy's gun range
		if (dist2 > gunRange) {
			inRange = false;
		}

	}
	/// <summary>
	/// Restores starting HP, colliders, agent and position; the agent must be re-enabled before
	/// SetDestination.
	/// </summary>
	public void Respawn() {
		snakeHP = snakeHPAtStart;
		col = gameObject.GetComponent<BoxCollider>();
		col2 = gameObject.GetComponent<CapsuleCollider>();
		col.enabled = true;
		col2.enabled = true;
		agent.enabled = true;
		agent.speed = moveSpeed;
		agent.SetDestination (startPoint);
		anim.SetBool("dead", false);
		transform.position = startPoint;
		canShoot = true;
		inRange = false;
		onTrigger = false;
		playerInSight = false;
		scored = false;
	}
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			onTrigger = true;
			// A drain still running from a moment ago goes on; a second one would double it.
			if (draining == false) {
				dealDamage();
			}
		}
	}
	void OnTriggerExit (Collider other) {
		if (other.tag == "Player") {
			onTrigger = false;
		}
	}
	/// <summary>
	/// Takes 1 HP, then repeats every second while the player stays in the trigger.
	/// </summary>
	void dealDamage() {
		draining = true;
		inventory.playerHP--;
		StartCoroutine (damage ());
	}
	IEnumerator damage() {
		yield return new WaitForSeconds(1);
		if (onTrigger == true) {
			dealDamage();
		}else{
			draining = false;
		}
	}
	//fires a bullet
	void gunDamage () {
			Instantiate(bullet, gun.transform.position, gun.transform.rotation);
			canShoot = false;
			StartCoroutine(shooting());	
	}
	//cooldown before next shot
	IEnumerator shooting () {
		yield return new WaitForSeconds(shootInterval);
		canShoot = true;
		if (inRange == true && dead == false && playerInSight == true) {
						gunDamage ();
				}
	}
}
