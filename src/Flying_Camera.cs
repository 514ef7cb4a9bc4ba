/*
 * Moves the menu camera smoothly between mount points and shows the saved screen's canvas. It
 * starts at mount 4, shows the canvas indexed by the stored UINumber unless that is 4, and after
 * 2.5 seconds flies to mount 0; other code steers it by setting currentMount.
 */
using UnityEngine;
using System.Collections;

public class Flying_Camera : MonoBehaviour
{
	public Transform currentMount;
	public int currentTarget = 0;
	public Transform[] alltarget;
	public GameObject[] allcanvas;

	[HideInInspector]public int UiIndex = 0;

	public float speedFactor = 0.1f;
	
	
	public void Start()
	{
		currentTarget = PlayerPrefs.GetInt("UINumber");
		currentMount = alltarget[4];
		StartCoroutine(ShiftUI());
		
		if(currentTarget!=4)
		{
			allcanvas [currentTarget].SetActive (true);
		}
	}
		
	void Update(){
		// Each frame covers speedFactor of the remaining gap, so at 0.1 a 10-unit gap shrinks to
		// 9, then 8.1, easing in as it arrives.
		transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor);
	}
	
	public void setMount(Transform newMount)
	{
		currentMount = newMount;
	}
	
	public void deactivate(GameObject other)
	{
		other.SetActive (false);
		Debug.Log (other.name);
	}
	
	public void activate(GameObject other)
	{
		other.SetActive (true);
		Debug.Log (other.name);
	}

	IEnumerator ShiftUI ()
	{
		Debug.Log (currentMount);
		yield return new WaitForSeconds (2.5f);

		currentMount = alltarget [0];
		Debug.Log (currentMount);

	}
}
