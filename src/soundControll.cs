/*
 * Applies the saved sound setting to the listener: soundOnOff 1 is sound off, 0 is sound on.
 * While the sound is on, muteSound toggles it for pause and resume.
 */
using UnityEngine;

public class soundControll : MonoBehaviour {
	public void sound_ () {
		AudioListener.pause = PlayerPrefs.GetInt ("soundOnOff") == 1;
	}

	public void muteSound () {
		if (PlayerPrefs.GetInt ("soundOnOff") != 1) {
			AudioListener.pause = !AudioListener.pause;
		}
	}
}
