using UnityEngine;

public class ShotgunBob : MonoBehaviour {


	Animator anim;
	public GameObject player;
	public Player playerScript;
	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator>();
		player = GameObject.FindGameObjectWithTag ("Player");
		playerScript = player.GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Mirrors the player's moving flag into the animator so the weapon bobs only while
		// walking.
		if(playerScript.moving==true)
		{
			anim.SetBool("moving",true);
		}
		if(playerScript.moving==false)
		{
			anim.SetBool("moving",false);
		}
	}
}
