/*
 * Plays a looping engine sound whose pitch follows removeTag.engineSpeed, with engineSpeed 21
 * giving pitch 1, and keeps the object on the x axis at twice Slider.
 */
using UnityEngine;

public class MainMenuTrainSpeed : MonoBehaviour {
	public float Slider;
	public float speed;
	public AudioClip engineSound;
	AudioSource engineSoundSource;

	// Use this for initialization
	void Start () {
		engineSoundSource = gameObject.AddComponent<AudioSource>();
		engineSoundSource.clip = engineSound;
		engineSoundSource.volume = PlayerPrefs.GetFloat("SFXVolumeLevel");
		engineSoundSource.rolloffMode = AudioRolloffMode.Custom;
		engineSoundSource.Play ();
		engineSoundSource.loop = true;
		engineSoundSource.pitch = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		engineSoundSource.pitch = removeTag.engineSpeed/21;
		speed = Slider;
		// Slider 3 puts the object at x = 6, with y and z held at 0.
		transform.position = new Vector3 (speed*2,0,0);	
	}
}
