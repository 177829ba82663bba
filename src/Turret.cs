using UnityEngine;
using System.Collections;

/// <summary>
/// Stationary enemy with the same sight and shooting rules as Snake, but without chasing or contact
/// damage.
/// </summary>
public class Turret : MonoBehaviour {
	public GameObject player;
	Animator anim;
	public Transform target;
	public float moveSpeed;
	public Transform myTransform;
	public Inventory inventory;
	public int turretHP;
	int turretHPAtStart;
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
	public bool canShoot = true;
	/// <summary>
	/// Snapshots HP and position in Start; Respawn restores these values.
	/// </summary>
	void Start ()
	{
		anim = GetComponent<Animator> ();
		turretHPAtStart = turretHP;
		myTransform = transform;
		startPoint = transform.position;
		player = GameObject.FindGameObjectWithTag("Player");
		target = player.transform;
		scoreScript = player.GetComponent<Score>();
	}
	
	
	void Update ()
	{
		inventory = player.GetComponent<Inventory> ();
		if(inRange==true)
		{
			print("inrange");
		}
		if (turretHP < 0) {
			turretHP = 0;
		}
		if (turretHP > 0)
			dead = false;
		if (turretHP == 0) {
			dead = true;
			anim.SetBool("dead", true);
		}
		//if dead the enemy stops, stops giving points, and isn't on collision anymore
		if (dead == true) {
			print ("turretdeda");
			col = gameObject.GetComponent<BoxCollider>();
			col.enabled = false;
			col2 = gameObject.GetComponent<CapsuleCollider>();
			col2.enabled = false;
			canShoot = false;
			inRange = false;
			// A destroyed turret gives 10 points once, until Respawn clears scored.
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
			if (inRange == true && dead == false && canShoot == true) {
				gunDamage();
				
			}
		}
		//makes the variable inRange false if the player is out of enemy's gun range
		if (dist2 > gunRange) {
			inRange = false;
		}	
	}
	public void Respawn() {
		turretHP = turretHPAtStart;
		col = gameObject.GetComponent<BoxCollider>();
		col.enabled = true;
		col2 = gameObject.GetComponent<CapsuleCollider>();
		col2.enabled = true;
		anim.SetBool("dead", false);
		transform.position = startPoint;
		canShoot = true;
		inRange = false;
		playerInSight = false;
		scored = false;
	}
	//fires a bullet
	void gunDamage () {
		if (playerInSight == true) {
			Instantiate (bullet, gun.transform.position, gun.transform.rotation);
			canShoot = false;
			StartCoroutine (shooting ());
				}
	}
	//cooldown before next shot
	IEnumerator shooting () {
		yield return new WaitForSeconds(shootInterval);
		canShoot = true;
		if (inRange == true && dead == false) {
			gunDamage ();
		}
	}
}
