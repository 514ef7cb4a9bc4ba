/*
 * The stopper of a parking spot: after a park it turns 90 degrees about y over one second.
 */
using UnityEngine;

public class ParkingStoper : MonoBehaviour {
	float turnLeft;

	public void _startRotation () {
		turnLeft = 90;
	}

	void Update () {
		float step = Mathf.Min (90 * Time.deltaTime, turnLeft);
		transform.Rotate (0, step, 0);
		turnLeft -= step;
	}
}
