/*
 * Charges coins when this object's trigger touches something tagged "Collision".
 */
using UnityEngine;

public class coindeduct : MonoBehaviour
{
    CarGameplay traincontroller;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        traincontroller = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;
        // Only objects tagged "Collision" cost coins, so the train's own line collider is ignored.
        if (other.gameObject.tag == "Collision")//to prevent collider on train line itself while moving collider on line
        {
            // The coroutine runs on this component, so it stops if this object is disabled.
            StartCoroutine(traincontroller.deductcoin());

        }
    }
}
