/*
 * Each frame, sets the Rigidbody's velocity to forward times the static accelSpeed, which every
 * instance shares.
 */
using UnityEngine;

public class AIChash : MonoBehaviour 
{
    public static float accelSpeed;

	void Update () 
	{
        rigidbody.velocity = Vector3.forward * accelSpeed; 
	}
}
