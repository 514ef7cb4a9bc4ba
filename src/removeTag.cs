/*
 * Drives a train: the speed object sits at x = 2 × speed, and each frame that x becomes the
 * shared engineSpeed and the velocity of every body of the train along its forward axis.
 */
using UnityEngine;

public class removeTag : MonoBehaviour {
	public static float engineSpeed;
	public Transform speedObject;

	void Update () {
		engineSpeed = speedObject.position.x;
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody> ()) {
			body.velocity = body.transform.forward * engineSpeed;
		}
	}
}
