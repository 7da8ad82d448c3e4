/*
 * Turns this object to face the target on every physics step.
 */
using UnityEngine;

public class DirectionalLightOnEarth : MonoBehaviour {
    public Transform target;

    void FixedUpdate()
    {
        transform.LookAt(target);
    }
    void Start()
    {
       
    }
}
