/*
 * Detects the player's vehicle stopping inside a parking spot and plays the parking sequence.
 * Trigger events track whether the vehicle is inside, and Update starts levelComplete once its
 * body moves slower than 0.1 while play is on. The static parked flag is shared by every spot, so
 * only one sequence runs at a time until CarGameplay.enemyDown or the end of the sequence clears
 * it.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {
	public bool IsinnerCollider;
	public GameObject PlayerCar;
	public static bool parked;
	CarGameplay parking;
	Quaternion rotation;
	// Use this for initialization
	void Start () 
	{
		IsinnerCollider = false;
		parking = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
		GetComponent <Renderer> ().enabled = false;
		parked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsinnerCollider)
		{
			if ((PlayerCar.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().velocity.magnitude) <0.1f && (CarGameplay.GameStart && parked==false ))

			{
				Debug.Log ("Parked");

				parked = true;
				StartCoroutine (levelComplete ());
			}
		}
	}


	public void OnTriggerEnter(Collider ParkingArea)
	{
		if (ParkingArea.gameObject.tag == "Player")
		{	
			IsinnerCollider = true;
			// PlayerCar is taken from the first player collider to enter and is kept after that.
			if (PlayerCar == null)
			{
				PlayerCar = ParkingArea.gameObject;
			}
			Debug.Log ("Parked In");
		}
	}
	public void OnTriggerExit(Collider ParkingArea)
	{
		if (ParkingArea.gameObject.tag == "Player")
		{	
			IsinnerCollider = false;
		}
	}
	/// <summary>
	/// Opens the gate, turns off this spot's collider and marker, and switches to the spot camera
	/// with only panel 0 for three seconds; after two more seconds with the gate in state 2, it
	/// restores the driving camera and layout and reports the park. GetChild(4) under the vehicle's
	/// parent holds CameraSwitcher and CarGameplay.
	/// </summary>
	IEnumerator levelComplete()
	{
		if (PlayerCar.GetComponentInParent<GateAnimation>() != null)
		{
			PlayerCar.GetComponentInParent<GateAnimation> ().gateState (1);
		}
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		transform.GetChild(0).gameObject.SetActive(false);
		PlayerCar.GetComponentInParent<TrainCharactorAnimation> ().activeAnimation ();
		PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher> ().offTrainCamera ();
		PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher> ().CameraAndAudioListenerState (transform.parent.transform.GetChild(1).GetComponent<Camera> (), true);
		PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay> ().plateformCamState (1);
		yield return new WaitForSeconds (1);
		
		yield return new WaitForSeconds (2);
		if (PlayerCar.GetComponentInParent<GateAnimation>() != null)
		{
			PlayerCar.GetComponentInParent<GateAnimation>().gateState (2);
		}
		yield return new WaitForSeconds (2);
		PlayerCar.GetComponentInParent<TrainCharactorAnimation> ().deactiveAnimation ();
		// If the level ended during the waits, the sequence stops here and the spot camera stays
		// on.
		if (CarGameplay.GameStart == false) 
		{
			yield break;
		}
		PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher> ().onTrainCamera ();
		PlayerCar.transform.parent.GetChild(4).GetComponent<CameraSwitcher> ().CameraAndAudioListenerState (transform.parent.transform.GetChild(1).GetComponent<Camera> (),false);
		if (PlayerCar.transform.parent.GetChild (4).GetComponent<CameraSwitcher> ().activeCamera == 1) 
		{
			PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay> ().plateformCamState (2);
		}
		else 
		{
			PlayerCar.transform.parent.GetChild(4).GetComponent<CarGameplay> ().plateformCamState (3);
		}
		if (PlayerCar.GetComponentInParent<GateAnimation> () != null) 
		{
			PlayerCar.GetComponentInParent<GateAnimation> ().gateState (0);
		}
		// enemyDown may end the level, so GameStart is checked again before the stopper turns.
		parking.enemyDown ();
		parked = false;
		if (CarGameplay.GameStart==true)
		{
			transform.parent.GetChild (0).GetComponent<ParkingStoper> ()._startRotation ();
		}
		gameObject.SetActive (false);
	}
}
