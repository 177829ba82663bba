using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivity;
	public float yRotation;
	public float currentYRotation;
	public GameObject player;
	public Player playerScript;
	
	/// <summary>
	/// Runs in LateUpdate so the turn is applied after the player's movement for the frame.
	/// </summary>
	void LateUpdate ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		playerScript = player.GetComponent<Player> ();
		if (playerScript.canMove == true) {
			// Only yaw is driven here; Mouse X is already the movement this frame, so it is not
			// scaled by deltaTime.
			yRotation += Input.GetAxis ("Mouse X") * sensitivity;
			transform.rotation = Quaternion.Euler (0f, yRotation, 0f);
		}
	
	}

	public void lockCursor()
		{
			Screen.showCursor = false;
			Screen.lockCursor = true;
	}

	public void unlockCursor()
			{
				Screen.showCursor = true;
				Screen.lockCursor = false;
		}
	
}
