/*
 * Adds two AudioSources, one for the horn clip and one for the button clip, and leaves both
 * stopped. Other code must set the clips before addSoundToScene runs.
 */
using UnityEngine;

public class audioManager : MonoBehaviour {

	[HideInInspector]
	public AudioClip hornSound;
	
	[HideInInspector]
	public AudioClip buttonSound;
	
	[HideInInspector]
	public AudioSource hornSoundSource;

	[HideInInspector]
	public AudioSource buttonSoundSource;
	
		
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	


	}
	
	public void addSoundToScene() {
		
		// Each call adds two new sources to the object.
		hornSoundSource = gameObject.AddComponent <AudioSource>();

		buttonSoundSource = gameObject.AddComponent <AudioSource>();

		hornSoundSource.clip = hornSound;

		buttonSoundSource.clip = buttonSound;


		hornSoundSource.rolloffMode = AudioRolloffMode.Custom;

		buttonSoundSource.rolloffMode = AudioRolloffMode.Custom;


		hornSoundSource.Stop();
		
		buttonSoundSource.Stop();


		
	}

	
	
}
