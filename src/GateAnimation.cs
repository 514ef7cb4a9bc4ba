/*
 * The vehicle's doors: state 1 opens them by hiding the closed doors, 2 closes them, and 0 leaves
 * them as they are.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour {
	public GameObject[] closedDoors;

	public void gateState (int state) {
		if (state == 0) {
			return;
		}
		foreach (GameObject door in closedDoors) {
			door.SetActive (state == 2);
		}
	}
}
