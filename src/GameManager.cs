/*
 * Keeps the menu's canvases and camera mount in step with the screen number saved under UINumber.
 * Start shows only that screen's canvas (canvas 0 when the number is 4), Escape switches to screen
 * 3, and warning_cancel returns from screen 3 to the saved screen, again screen 0 for 4.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	public Flying_Camera flyingCamera;
	
	// Use this for initialization
	void  Start () {
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		StartCoroutine (StartUI ());
		
		for(int i=0;i<flyingCamera.allcanvas.Length;i++)
		{
			flyingCamera.allcanvas [i].SetActive (false);
		}
		
		if(PlayerPrefs.GetInt("UINumber")==4)
		{
			Debug.Log (flyingCamera.allcanvas [0]);
			flyingCamera.allcanvas [0].SetActive (true);
		}
		else
		{
			Debug.Log (flyingCamera.allcanvas [(PlayerPrefs.GetInt("UINumber"))]);
			flyingCamera.allcanvas [(PlayerPrefs.GetInt("UINumber"))].SetActive (true);
		}
		
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape) && Input.GetKeyDown (KeyCode.Escape))
		{
			Debug.Log (PlayerPrefs.GetInt ("UINumber"));
			// Comparing mounts tells whether screen 3 is already up: if not, every canvas is
			// hidden and canvas 3 with mount 3 is shown; a second Escape goes back to the saved
			// screen.
			if (flyingCamera.currentMount != flyingCamera.alltarget [3]) {
				for (int i = 0; i < flyingCamera.allcanvas.Length; i++) {
					flyingCamera.allcanvas [i].SetActive (false);
				}
				flyingCamera.allcanvas [3].SetActive (true);
				flyingCamera.currentMount = flyingCamera.alltarget [3];
			} else {
				warning_cancel ();
			}
		}
	}
	
	public void warning_cancel()
	{
		Debug.Log (PlayerPrefs.GetInt ("UINumber"));
		int screen = PlayerPrefs.GetInt ("UINumber") == 4 ? 0 : PlayerPrefs.GetInt ("UINumber");
		flyingCamera.currentMount = flyingCamera.alltarget [screen];
		flyingCamera.allcanvas [screen].SetActive (true);
		flyingCamera.allcanvas [3].SetActive (false);
	}

	public void Quit_app()
	{
		Application.Quit();
	}
	
	public void setMenuNumber(int i = 0)
	{
		PlayerPrefs.SetInt("UINumber", i);
	}
	
	IEnumerator StartUI()
	{
		yield return new WaitForSeconds(3.2f);
		// After 3.2 seconds, on a first login the saved screen is reset to 0 and the camera's
		// Start runs again; FirstLogin is set to 1 one second later, so this happens once.
		if (PlayerPrefs.GetInt("FirstLogin") == 0)
		{
			PlayerPrefs.SetInt("UINumber", 0);
			Debug.Log("0");
			flyingCamera.Start();
		}
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetInt("FirstLogin", 1);
		Debug.Log("1");
	}
}
