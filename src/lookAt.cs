/*
 * Turns this object and obj to face each other every frame.
 */
using UnityEngine;

public class lookAt : MonoBehaviour
{
    public Transform obj;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(obj);
        // obj must be assigned, or these calls throw.
        obj.LookAt(transform);
    }
}
