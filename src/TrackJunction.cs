/*
 * A track junction: ChangeTrack(1) sets it to the left branch, ChangeTrack(2) to the right.
 */
using UnityEngine;

public class TrackJunction : MonoBehaviour {
	public GameObject left;
	public GameObject right;

	public void ChangeTrack (int side) {
		left.SetActive (side == 1);
		right.SetActive (side == 2);
	}
}
