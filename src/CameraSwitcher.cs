/*
 * Switches the gameplay view among the GameCamera entries, always turning a camera and the
 * AudioListener on its object on or off together. drivercam flips every camera, and activeCamera
 * ends as the index set by the last one flipped. offTrainCamera turns all of them off, and
 * onTrainCamera turns back on the one at activeCamera. Every camera given here needs an
 * AudioListener on its object.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

	
	public Camera[] GameCamera;
	


	[HideInInspector]
	public int activeCamera;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	/// <summary>
	/// With two cameras in the order [on, off], camera 0 goes off (activeCamera 0), then camera 1
	/// comes on (activeCamera 1). With [off, on], the result is activeCamera 0.
	/// </summary>
	public void drivercam( int k){

		
		for( int i = 0 ; i < GameCamera.Length ; i++){
		

			if(GameCamera[i].enabled){
				
				GameCamera[i].enabled = GameCamera[i].GetComponent<AudioListener>().enabled =false;
				
				activeCamera = 0;
				
			}else
			{
				GameCamera[i].enabled = GameCamera[i].GetComponent<AudioListener>().enabled =true;
				
				activeCamera = 1;
				
				
			}

		}


	}


	public void offTrainCamera()
	{

		for( int i = 0 ; i < GameCamera.Length ; i++){
			
			
			if(GameCamera[i].enabled)
            {

				GameCamera[i].enabled = GameCamera[i].GetComponent<AudioListener>().enabled =false;

			}
			
		}

	}

    // On Train camera.
	public void onTrainCamera()
	{
			
				GameCamera[activeCamera].enabled = GameCamera[activeCamera].GetComponent<AudioListener>().enabled =true;

	}
	

    // Select the camera and do changes on it
	public void CameraAndAudioListenerState(Camera cam, bool camState)
	{
		cam.enabled = cam.GetComponent<AudioListener>().enabled = camState;
	}

}
