/*
 * Runs a car selection screen. It reads the coin balance and the unlock flags from PlayerPrefs,
 * shows the chosen car's models, price and lock state, and lets the player buy a car or drive one.
 * Drive then loads the level selection scene. The static carNumber is a 1-based index shared by
 * all the button handlers, and each change to it goes through checkLockIcon. Update eases the spec
 * bars toward the car's row in specsSize. Start must run before any handler, because it fetches
 * the Prev and Next buttons that checkLockIcon uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	public GameObject _Camera;
	public float smooth;

	public static string player_car;
	
	public static int carNumber;
	public Text TotalCoin;
	public Text insufficient;

	public Image[] lockIcon;
	public Button buy;
	public Button drive;
	public GameObject[] CostText;
	public GameObject[] BuyText;
	
	Vector3 newPosition;
	
	/// <summary>
	/// Indexed by car number, where 1 means unlocked. loadGameData overwrites entries 1 to 5 from
	/// the keys car1 to car5, which read as 0 when the key has never been saved.
	/// </summary>
	int[] iconOnOff ={ 0,1,1,1,1,1};
	/// <summary>
	/// Cost by carNumber. For example, car 3 costs 2000 and car 5 costs 20000.
	/// </summary>
	int[] price ={ 0,0,2000,5000,10000,20000};
	
	Button carButton1;

	Button carButton2;

    Button carButton3;
	
	int totalCoins;
	
	
	public AudioSource ButtonSound;
	
	public GameObject[] CarSetOne;
	
	public GameObject[] CarSetTwo;
	public GameObject[] CarSetThree;
	public GameObject[] CarSetFour;
	
	
	public GameObject storePanel;
	
	public Image[] specs;
	
	/// <summary>
	/// Row carNumber-1 holds the target widths for the four spec bars of that car.
	/// </summary>
	public int[,] specsSize = {{-1,-5,15,10},{10,10,20,30},{20,20,25,40},{30,35,30,40}
		,{35,25,40,35}};
	
	
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {

		// Reads 0 if the Coin key has never been saved.
		totalCoins = PlayerPrefs.GetInt("Coin");
		loadGameData ();
		TotalCoin.text = totalCoins + string.Empty;

		carButton1 = GameObject.Find ("Prev").GetComponent<Button>();
		carButton2 = GameObject.Find ("Next").GetComponent<Button>();
		
		// Every run of Start, including one from ResetGame, returns the screen to the first car.
		carNumber = 1;
		
		
		checkLockIcon ();
		
		if( PlayerPrefs.GetInt("soundOnOff") == 0 ){
			
			if(AudioListener.pause) {
				AudioListener.pause = false;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		changeStat ();
		
		// Drive is the opposite of Buy, so a car that can still be bought cannot be driven.
		// checkLockIcon sets Buy.
		if( buy.interactable ){
			drive.interactable = false;
		}
		else{
			drive.interactable = true;
		}
	}
	
	
	void loadGameData()
	{
		iconOnOff[1] = PlayerPrefs.GetInt("car1");
		
		iconOnOff[2] = PlayerPrefs.GetInt("car2");
		
		iconOnOff[3] = PlayerPrefs.GetInt("car3");
		iconOnOff[4] = PlayerPrefs.GetInt("car4");
		
		iconOnOff[5] = PlayerPrefs.GetInt("car5");
		
	}
	
	
	void changeStat(){
		
		// Lerp with t = Time.deltaTime closes a fraction of the remaining gap each frame. At 60
		// fps t is about 0.0167, so a bar 10 wide heading to 40 grows to about 10.5. Only the
		// width changes.
		float spec1 = Mathf.Lerp (specs[0].rectTransform.sizeDelta.x,
		                          specsSize [carNumber - 1, 0], 1 * Time.deltaTime);
		float spec2 = Mathf.Lerp (specs [1].rectTransform.sizeDelta.x,
		                          specsSize [carNumber - 1, 1], 1 * Time.deltaTime);
		float spec3 = Mathf.Lerp (specs [2].rectTransform.sizeDelta.x,
		                          specsSize [carNumber - 1, 2], 1 * Time.deltaTime);
		float spec4 = Mathf.Lerp (specs [3].rectTransform.sizeDelta.x,
		                          specsSize [carNumber - 1, 3], 1 * Time.deltaTime);
		
		
		specs [0].rectTransform.sizeDelta = new Vector2 (spec1, specs [0].rectTransform.sizeDelta.y);
		specs [1].rectTransform.sizeDelta = new Vector2 (spec2, specs [1].rectTransform.sizeDelta.y);
		specs [2].rectTransform.sizeDelta = new Vector2 (spec3, specs [2].rectTransform.sizeDelta.y);
		specs [3].rectTransform.sizeDelta = new Vector2 (spec4, specs [3].rectTransform.sizeDelta.y);
		
	}
	
	
	public void left_bttn(){
		
		// Keeps the index at 1 or more. right_bttn stops increasing at 6.
		if(carNumber > 1){
			ButtonSound.Play();
			carNumber -- ;
			checkLockIcon();
		}
	}

	public void right_bttn(){
		if(carNumber < 6){
			ButtonSound.Play();
			carNumber ++ ;
			checkLockIcon();
		}
		
	}
	
	public void store(){

	}
	
	public void busselection( int busNumber)
	{
		carNumber = busNumber;
		checkLockIcon();
	}
	
	public void Drive_bttn(){
		//*********Saves the car numbers here . Says that which car is in use now**********
		if (carNumber == 1 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car", 1);
		}
		if (carNumber == 2 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car", 2);
		}
		if (carNumber == 3 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car", 3);
		}
		if (carNumber == 4 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car", 4);
		}
		
		if (carNumber == 5 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt("car", 5);
		}
		ButtonSound.Play();
		Application.LoadLevel("LevelSelection");

	}
	
	//******* Buy button ****** 
	
	public void Buy_bttn(){
		// With 5000 coins, car 3 leaves 3000. The new balance is saved before the unlock flag, and
		// checkLockIcon then rereads the flags so the lock and Buy disappear at once.
		if (totalCoins >= price [carNumber]) {
			int remainingCoins = totalCoins - price [carNumber];//*******subracting the coins and saving it*******
			totalCoins = remainingCoins;
			
			PlayerPrefs.SetInt("Coin",remainingCoins );
			
			if (carNumber == 1) {
				PlayerPrefs.SetInt("car1",1);
			}
			if (carNumber == 2) {
				PlayerPrefs.SetInt("car2",1);
			}
			if (carNumber == 3) {
				PlayerPrefs.SetInt("car3",1);
			}
			if (carNumber == 4) {
				PlayerPrefs.SetInt("car4",1);
			}
			if (carNumber == 5) {
				PlayerPrefs.SetInt("car5",1);
			}
			ButtonSound.Play();
			checkLockIcon ();
			
			TotalCoin.text = remainingCoins + string.Empty;
		}
		else {
			// Activates the parent of the text, so the whole message panel appears.
			insufficient.transform.parent.gameObject.SetActive(true);
		}
		
	}
	
	
	
	public void Select_bttn(){
		Debug.Log ("Select_bttn");
		
	}
	
	// 'Back to main' button 
	public void Back_bttn(){
		ButtonSound.Play();
	}
	
	
	
	// Change the display as per the press of the button and car displayed..
	
	public void checkLockIcon(){
		// Prev is disabled on the first car.
		if (carNumber == 1) {
			carButton1.interactable = false;
		} else {
			carButton1.interactable = true;
		}
		if (carNumber == 2) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}
		if (carNumber == 3) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}
		if (carNumber == 4) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}
		if (carNumber == 5) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}
		// Hides as many entries as CarSetOne holds in each of the four sets, then shows entry
		// carNumber-1 in each. The other three arrays therefore need at least that many entries.
		for (int i = 0; i < CarSetOne.Length; i++) {
			CarSetOne[i].SetActive(false);
			CarSetTwo[i].SetActive(false);
			CarSetThree[i].SetActive(false);
			CarSetFour[i].SetActive(false);
		}
		
		CarSetOne[carNumber-1].SetActive(true);
		CarSetTwo[carNumber-1].SetActive(true);
		CarSetThree[carNumber-1].SetActive(true);
		CarSetFour[carNumber-1].SetActive(true);
		storePanel.SetActive(false);
		// Rereads the flags from PlayerPrefs so that a purchase just saved takes effect here.
		loadGameData();
		if(iconOnOff[carNumber]==1){
			lockIcon[0].enabled = false;
			buy.interactable = false;
			BuyText[0].transform.parent.transform.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive(false);
		}else{
			CostText[0].transform.parent.transform.gameObject.SetActive(true);
			CostText[0].GetComponent<Text>().text = price[carNumber]+string.Empty;
			lockIcon[0].enabled = true;
			buy.interactable = true;
			BuyText[0].transform.parent.transform.gameObject.SetActive(true);
		}
	}
	
	public void storeBttn(){
	}
	
	public void ResetGame(){
		// Rereads the coins and unlock flags and goes back to car 1.
		Start ();
	}
}
