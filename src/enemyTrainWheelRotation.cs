/*
 * Spins an enemy train's wheels at a fixed rate that does not depend on engine speed.
 */
using UnityEngine;

public class enemyTrainWheelRotation : MonoBehaviour
{
    float RPM = 100.0f; //we can change according to our needs

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // 10 × 100 gives a constant 1000 degrees per second around the x axis.
        transform.Rotate(10*RPM*Time.deltaTime,0,0);
 
        
    }
}
