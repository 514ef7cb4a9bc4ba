using UnityEngine;
using System.Collections;


/// <summary>
/// Train collsion. Handles the manage the logic of collocation effect and 
/// when we collid with the enemy what will happen logic is here
/// </summary>
public class TrainCollsion : MonoBehaviour {

	private GameObject collisionsprite;
	
	public Transform COM;
	
	private GameObject particalobject;
	// If false the particle will not play

	private bool ispartical ;
	
	private CarGameplay traincontroller;

    private Tutorial _tut;

    public bool TapHintShown;

	
	// Use this for initialization
	void Start () {
        TapHintShown = false;

		ispartical = false;
		

		traincontroller = (CarGameplay)FindObjectOfType(typeof(CarGameplay));
        _tut = (Tutorial)FindObjectOfType(typeof(Tutorial));
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0,0.4f,0);


	}

	// Update is called once per frame
	void Update () {
	}


	void OnTriggerEnter(Collider other)
	{
        // If we collid with enamy enemy open the Barrier
		if (other.gameObject.tag == "Enemy") {

            other.gameObject.transform.GetChild(0).gameObject.SetActive (true);
			//Play Light blinking effect
			other.gameObject.GetComponent<redLight>().startRedLight();
			          
			Destroy(other.gameObject.transform.GetChild(0).gameObject,30);
        

		}

        if( other.gameObject.tag == "Trigger" )
        {
            int lvl = PlayerPrefs.GetInt("CurrentLevel");

            if (lvl == 1)
            {
                if (!_tut.pointer[6].activeSelf && !TapHintShown)
                {
                   
                    Debug.Log(TapHintShown);

                    TapHintShown = true;
                    _tut.pointer[0].SetActive(true);
                    _tut.msg_bar.SetActive(true);
                    _tut.msg.text = "Tap to change the camera";

                }

                _tut.buttns[2].interactable = true;
                _tut.buttns[3].interactable = true;

                other.gameObject.SetActive(false);
            }
        }
		
		
	}
	
	
	void OnTriggerExit(Collider other)
	{
        Debug.Log(other.gameObject.tag);


        // If we collide the enemy and exit the barrier destroy the Enemy
	    if (other.gameObject.tag == "Enemy") {
            Destroy(other.gameObject);
        }
	}


	
	void OnCollisionEnter(Collision collision)
	{
        
        // If we collid with collision box do the collison logic finish the 
        // level  

        if (collision.gameObject.tag == "Collision")
        {

            Debug.Log(collision.gameObject.name);

            foreach (ContactPoint contact in collision.contacts)
            {

               
                if (!ispartical)
                {
                    if (collision.gameObject.GetComponentInParent<PathFollow>() != null)
                    {
                        collision.gameObject.GetComponentInParent<PathFollow>().enabled = false;
                    }


                    // Kill the partical system after 2 second.
                    killSelf(2f);



                    ispartical = true;
                }
               

            }


            Handheld.Vibrate();
           
            StartCoroutine (Levelfailedpopup());

            ispartical = false;
            
        }



        
        
    }


    IEnumerator collisioneffect()
    {
        yield return new WaitForSeconds(1.5f);
        
    }



	IEnumerator Levelfailedpopup()
	{
       
        if(traincontroller.MainPlayer.GetComponentInParent<GateAnimation>() != null)
        {
            traincontroller.MainPlayer.GetComponentInParent<GateAnimation>().enabled = false;
        }



        traincontroller.MainPlayer.GetComponentInParent<TrainCharactorAnimation>().enabled = false;


        // Do the level failed popup 
        traincontroller.levelEndStatus (0);


        yield return new WaitForSeconds(1f);
		
		
	}

	
	/// <summary>
	/// Kill self with  time set
	/// </summary>
	/// <param name="timeKill">Time kill.</param>
	public void killSelf(float timeKill){
		
		StartCoroutine(killNow(timeKill));
	}

	
	/// <summary>
	/// Kill the Object after time set
	/// </summary>
	/// <returns>The now.</returns>
	/// <param name="timeKill">Time kill.</param>
	public IEnumerator killNow(float timeKill){
		yield return new WaitForSeconds(timeKill);
		Destroy(particalobject);
	}
	
}
