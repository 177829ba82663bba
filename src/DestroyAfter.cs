/*
 * Destroys its own game object a set number of seconds after the component wakes.
 */
using UnityEngine;
using System.Collections;

public class DestroyAfter : MonoBehaviour {
	public float timeToDestruction;
	
	void Awake() {
		StartCoroutine(WaitAndDestroy());
	}
	IEnumerator WaitAndDestroy() {
		yield return new WaitForSeconds(timeToDestruction);
		Destroy(gameObject);
	}
}
