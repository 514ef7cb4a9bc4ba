/*
 * Switches the main game's UI panels and vehicle controls, and writes the parking count to the
 * screen. findGameObject must run before updateStatus, since parking_txt is only assigned there.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIHandler is used to update the main game ui. such as the level  
/// number and car info.
/// </summary>
public class UIHandler :  MonoBehaviour {

	public GameObject[] UI;
	[HideInInspector]
	public Sprite[] startImage;

	[HideInInspector]
	public GameObject[] vehicleControll;

	Text timer_txt;
	Text parking_txt;

    public GameObject coin;


    int textMaxSize = 15;



	/// <summary>
	/// Hides every panel, then shows each index listed in k. An empty k leaves all panels hidden.
	/// </summary>
	public void panel(int[] k){
		for (int i = 0; i < UI.Length; i++) {
			UI[i].SetActive(false);
		}

		for (int i = 0; i < k.Length; i++) {
			UI[k[i]].SetActive(true);
		}

	}
	
	
	public void gameControll(int k){

		for (int i = 0; i < vehicleControll.Length; i++) {
			// Any nonzero k shows all controls, and 0 hides them.
			vehicleControll[i].SetActive(k != 0);
		}
		
	}


	public void updateStatus( int currentlevel, int ParkingAreaLeft)
	{

		parking_txt.text = " " + ParkingAreaLeft;

	}

	public void findGameObject() {


		
		timer_txt = GameObject.Find("timer_txt").GetComponent<Text>();
		parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
		
	}
	
	
}
