/*
 * On player input, finds the object tagged D that lies nearest to the first child of this object's
 * parent. It then calls ChangeTrack on that object's TrackJunction, with 1 from ShiftTrackLeft and
 * 2 from right. On level 1, it also moves the tutorial on by hiding pointer 7, showing pointer 5
 * and setting a new message. Start reads the level and finds the Tutorial once, so it must run
 * before either handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackChanger : MonoBehaviour {

    GameObject closestLefttrack;
    GameObject closestRighttrack;
    private Tutorial _tut;

    public int level;



    void Start () {
        _tut = (Tutorial)FindObjectOfType(typeof(Tutorial));
        level = PlayerPrefs.GetInt("CurrentLevel");
    }


    void Update () {
  
    }


    public GameObject FindClosestLefttrack()
    {
        // Compares squared distances, which avoids a square root and keeps the same order. If no
        // tagged object exists, the stored field is returned unchanged, which is null at first.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("D");
        float distance = Mathf.Infinity;
        Vector3 position = transform.parent.transform.GetChild(0).transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closestLefttrack = go;
                distance = curDistance;
            }
        }
        return closestLefttrack;
        
    }



    public GameObject FindClosestRighttrack()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("D");
        float distance = Mathf.Infinity;
        Vector3 position = transform.parent.transform.GetChild(0).transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closestLefttrack = go;
                distance = curDistance;
            }
        }
        return closestLefttrack;

    }


    public void ShiftTrackLeft()
    {
        Debug.Log(FindClosestRighttrack().name);

        // Each call searches the scene again. This handler searches twice.
        FindClosestRighttrack().GetComponent<TrackJunction>().ChangeTrack(1);

        // _tut is used only on level 1, so only that level needs a Tutorial in the scene.
        if (level == 1 && _tut.pointer[7].activeSelf)
        {
            _tut.pointer[7].SetActive(false);
            _tut.pointer[5].SetActive(true);
            _tut.msg.text = "Slide down and stop, Go when the light is green and barrier is up";
        }


    }
        

    public void right()
    {


        FindClosestRighttrack().GetComponent<TrackJunction>().ChangeTrack(2);
        Debug.Log(FindClosestRighttrack().name);

        if (level == 1 && _tut.pointer[7].activeSelf)
        {
            _tut.pointer[7].SetActive(false);
            _tut.pointer[5].SetActive(true);
            _tut.msg.text = "Slide down and stop, Go when the light is green and barrier is up";
        }
    }

        
}
