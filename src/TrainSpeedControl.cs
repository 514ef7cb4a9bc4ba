using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Train speed control. Handles the changing of spped while on button press
/// an increase in speed. 
/// Vroooom...
/// </summary>
public class TrainSpeedControl : MonoBehaviour {


	public GameObject SpeedSlider;
	
	public Slider SpeedSliderval;
	
	float Slider;

	// Used to control the speed of train.
	[HideInInspector]
	public float speed;

/// <summary>
/// Menu flag. to handle the train clamping
/// </summary>
	public bool Menu;
	
	public AudioClip engineSound;
	
	private AudioSource engineSoundSource;

	private Text speed_txt;
	
	
	private CarGameplay _cargameplay;
    private Tutorial _tut;
    
    int i = 0;
	
	// Use this for initialization
	void Start () {

		_cargameplay = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
        _tut = (Tutorial)FindObjectOfType(typeof(Tutorial));

		
		SpeedSliderval = SpeedSlider.GetComponent <Slider>();
		
		// Attach the sounds...
		engineSoundSource = gameObject.AddComponent <AudioSource>();
		engineSoundSource.clip = engineSound;
		engineSoundSource.volume = PlayerPrefs.GetFloat("SFXVolumeLevel");

		engineSoundSource.rolloffMode = AudioRolloffMode.Custom;
		engineSoundSource.Play();
		engineSoundSource.loop = true;
		engineSoundSource.pitch = 0f;


		speed_txt = GameObject.Find("speed_txt").GetComponent<Text>();




	}
	
	// Update is called once per frame
	void Update () {



			Slider = SpeedSliderval.value * 5;

		engineSoundSource.pitch = removeTag.engineSpeed / 21;


			if (Slider < .1) {
				speed = 0;
			} else {
				speed = Slider;
			}
			
			transform.position =new Vector3 (speed * 2, 0, 0); 
			
			speed_txt.text = " " + (int)_cargameplay.speed;
		
	}

}
