/*
 * Moves the player with WASD or the arrow keys while canMove is true, and publishes in moving
 * whether any movement key is held. Start places and orients the player at playerSpawn.
 */
using UnityEngine;
public class Player : MonoBehaviour
{
	public float playerSpeed;
	public bool canMove = true;
	public bool moving;
	public GameObject playerSpawn;
	public GameObject player;
	public Inventory inventoryScript;
	public GameObject shotgunSprite;
	public Guns gunsScript;


	
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		inventoryScript = player.GetComponent<Inventory> ();
		transform.position = playerSpawn.transform.position;
		transform.rotation = playerSpawn.transform.rotation;
		gunsScript = GetComponent<Guns>();
	}
	
	void Update ()
	{
		if (canMove == true) {
			if(Input.GetKey(KeyCode.W) || Input.GetKey (KeyCode.UpArrow))
			{
				// Translate works in local space, so forward follows the yaw MouseLook sets. At
				// playerSpeed 5 and 0.02 s per frame, each step is 0.1 units.
				transform.Translate (Vector3.forward * playerSpeed * Time.deltaTime);
			}

			if(Input.GetKey(KeyCode.S) || Input.GetKey (KeyCode.DownArrow))
			{
				transform.Translate (Vector3.back * playerSpeed * Time.deltaTime);
			}
			if(Input.GetKey(KeyCode.A) || Input.GetKey (KeyCode.LeftArrow))
			{
				transform.Translate (Vector3.left * playerSpeed * Time.deltaTime);
			}
			
			if(Input.GetKey(KeyCode.D) || Input.GetKey (KeyCode.RightArrow))
			{
				transform.Translate (Vector3.right * playerSpeed * Time.deltaTime);
			}
			// Opposite keys cancel each other's motion but still count as moving. While canMove is
			// false, moving keeps its last value.
			if(Input.GetKey(KeyCode.W) || Input.GetKey (KeyCode.UpArrow) ||
			   Input.GetKey(KeyCode.S) || Input.GetKey (KeyCode.DownArrow) ||
			   Input.GetKey(KeyCode.A) || Input.GetKey (KeyCode.LeftArrow) ||
			   Input.GetKey(KeyCode.D) || Input.GetKey (KeyCode.RightArrow))
			{
				moving = true;
			}
			else 
				moving = false;
		}
	}
}
