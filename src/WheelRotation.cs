/*
 * Spins the player train's wheels at a rate that follows the engine speed.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{
   
    float speed;
    float RPM = 20.0f; //we can change according to our needs

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        speed = (removeTag.engineSpeed) * RPM;
        // Multiplying by 6 turns revolutions per minute into degrees per second, so an engine
        // speed of 1 gives 20 × 6 = 120 degrees each second.
        transform.Rotate(6*speed * Time.deltaTime,0,0);
 
    }
}
