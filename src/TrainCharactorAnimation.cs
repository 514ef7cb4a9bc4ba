/*
 * Shows the passengers while they board at a parking spot and hides them after.
 */
using UnityEngine;

public class TrainCharactorAnimation : MonoBehaviour {
	public GameObject[] passengers;

	public void activeAnimation () {
		showPassengers (true);
	}

	public void deactiveAnimation () {
		showPassengers (false);
	}

	void showPassengers (bool show) {
		foreach (GameObject passenger in passengers) {
			passenger.SetActive (show);
		}
	}
}
