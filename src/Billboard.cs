using UnityEngine;

/// <summary>
/// Turns this sprite each frame to face the object tagged "Player".
/// </summary>
public class Billboard : MonoBehaviour {
	public GameObject player;
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag("Player");
		Vector3 target = player.transform.position;
		// Use our own height so the sprite only turns about the vertical axis and never tilts.
		target.y = transform.position.y;
		transform.LookAt(target);
	}
}
