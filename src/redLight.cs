/*
 * The warning light of a level crossing: once started it blinks every half second until the
 * crossing is destroyed.
 */
using UnityEngine;
using System.Collections;

public class redLight : MonoBehaviour {
	public GameObject lamp;

	public void startRedLight () {
		StartCoroutine (blink ());
	}

	IEnumerator blink () {
		while (true) {
			lamp.SetActive (!lamp.activeSelf);
			yield return new WaitForSeconds (0.5f);
		}
	}
}
