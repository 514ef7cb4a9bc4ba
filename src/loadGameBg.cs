/*
 * Shows the track of the current level.
 */
using UnityEngine;

public class loadGameBg : MonoBehaviour {
	public GameObject[] track;

	public void loadTrack () {
		track [PlayerPrefs.GetInt ("CurrentLevel") - 1].SetActive (true);
	}
}
