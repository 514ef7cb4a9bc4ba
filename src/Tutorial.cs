/*
 * Runs a first-level tutorial that locks every control, then unlocks them one at a time as the
 * player advances through prompts. Start reads the saved level and, only for level 1, disables all
 * buttons and the slider and schedules the first prompt. Each call to next moves the shared step
 * counter one step forward, swapping the highlighted pointer and message. deactivate hides the
 * tutorial and tells the gameplay object it is no longer active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{
    private int level;
    public GameObject[] pointer;
    public GameObject msg_bar;
    public Text msg;
    public GameObject bttn;
    private int i;
    public Button[] buttns;
    public Slider slider;
    CarGameplay _cargameplay;

    // Start is called before the first frame update
    void Start()
    {
        level = PlayerPrefs.GetInt("CurrentLevel");
        i = 0;
        if(level==1)
        {
            // This loop's i is local, so it leaves the step counter field at 0.
            for (int i = 0; i < buttns.Length; i++)
            {
                buttns[i].interactable = false;
            }
            slider.interactable = false;
            StartCoroutine(StartTutorial());
        }
       
        // Looked up on every level, not just level 1, because deactivate relies on it.
        _cargameplay = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

   IEnumerator StartTutorial()
    {
        // The first prompt waits 3.8 seconds, and until then every control stays locked.
        yield return new WaitForSeconds(3.8f);
        msg.text = "Touch camera icon to change camera view ";
        msg_bar.SetActive(true);
        pointer[0].SetActive(true);
        buttns[0].interactable = true;
    }

    /// <summary>
    /// Calls after the third do nothing, because i never matches again.
    /// </summary>
    public void next()
    {
        i = i + 1;
        if (i == 1)
        {
            pointer[1].SetActive(false);
            pointer[2].SetActive(true);
            msg.text = "Total number of Station Parkings left to reached";
        }

        else if (i == 2)
        {
            pointer[2].SetActive(false);
            pointer[3].SetActive(true);
            msg.text = "Keep an eye on speed to avoid collisions";
        }

        else if (i == 3)
        {
            pointer[3].SetActive(false);
            pointer[4].SetActive(true);
            // The slider only becomes usable at the last step, so acceleration stays locked until
            // then.
            slider.interactable = true;
            msg.text = " Slide up to give acceleration to train";
            bttn.SetActive(false);
        }
    }

    public void deactivate()
    {
        this.gameObject.SetActive(false);
        _cargameplay._tutactive = false;
    }
}
