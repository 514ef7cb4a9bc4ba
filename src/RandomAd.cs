/*
 * The house ad on the pause panel: whenever AdLoaded is cleared it picks one of the eight games
 * at random and shows its picture; CarGameplay.AD1 opens the store page of AdNumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomAd : MonoBehaviour {
	public static bool AdLoaded;
	public static int AdNumber;
	public Sprite[] ads;

	void Update () {
		if (!AdLoaded) {
			AdNumber = Random.Range (0, ads.Length);
			GetComponent<Image> ().sprite = ads [AdNumber];
			AdLoaded = true;
		}
	}
}
