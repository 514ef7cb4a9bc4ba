/*
 * Moves an enemy train from point to point at its speed, back to the first after the last.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour {
	public Transform[] points;
	public float speed;
	int current;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, points [current].position, speed * Time.deltaTime);
		if ((transform.position - points [current].position).sqrMagnitude < 0.0001f) {
			current = (current + 1) % points.Length;
		}
	}
}
