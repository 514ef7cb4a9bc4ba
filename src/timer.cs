/*
 * Counts the level's time down while play is on and shows the whole seconds; at 0 the level ends
 * as time up.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {
	public static float timeLeft;
	Text timer_txt;
	CarGameplay gameplay;

	void Start () {
		timer_txt = GetComponent<Text> ();
		gameplay = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
	}

	void Update () {
		if (!CarGameplay.GameStart) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			gameplay.levelEndStatus (1);
		}
		timer_txt.text = " " + (int)timeLeft;
	}
}
