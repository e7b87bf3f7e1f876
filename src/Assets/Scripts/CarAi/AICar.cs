/*
 * Drives one AI car along the world Z axis. Each frame Update picks a speed rule from
 * PlayArea.globalSpeed, nudges velocitySpeed toward a random target, and writes the result to the
 * rigidbody. The check flags record which rule ran last, and the static mee points to whichever
 * instance ran Start last.
 */
using UnityEngine;

public class AICar : MonoBehaviour 
{
    public static AICar mee;

    public float velocitySpeed;
    public float maxVelocitySpeed;
    public bool checkMin;
    public bool checkAvg;
    public bool checkMax;

    private float minR;
    private float maxR;
    private float avgR;
    public int filledpos = -1;

    private void Awake()
    {
        filledpos = -1;
    }

	void Start () 
	{	
        mee = this;
	}

    public void MinimumVelocity()
    {
        // Integer Random.Range leaves out its upper bound, so minR is 17, 18 or 19. A car at 16
        // rises to 17.5, while one at 18 stays put when minR is 17.
        minR = Random.Range(17, 20);
        if (velocitySpeed <= minR)
        {
            velocitySpeed += 1.5f;
        }

    }

    public void AverageVelocity()
    {
        avgR = Random.Range(3, 5);
        if (velocitySpeed <= avgR)
        {
            velocitySpeed += 0.5f;
        }

    }

    public void MaximumVelocity()
    {
        // Subtracts 0.5 only while the speed is at or above -30, so it never ends more than 0.5
        // below -30.
        if (velocitySpeed >= -30)
        {
            velocitySpeed -= 0.5f;
        }

    }

    void OnCollisionEnter(Collision col)
    {
        print("colliding object tag  in collider in car 1______________________"+col.gameObject.tag);
    }

    void OnTriggerEnter(Collider other)
    {
        print("colliding object tag in trigger in car 1______________________" + other.gameObject.tag);
    }

    public void CheckForCarSpeed()
    {
        MinimumVelocity();
        MaximumVelocity();
        AverageVelocity();
    }

	void Update () 
	{
		
        if (PlayArea.globalSpeed <= 3)
        {
            MinimumVelocity();
            checkMin = true; checkAvg = false; checkMax = false;
            print("minimum");
        }

        if (PlayArea.globalSpeed <= 6 && PlayArea.globalSpeed > 3 )
        {
            checkAvg = true; checkMin = false; checkMax = false;
            print("average");
            AverageVelocity();
        }

        if (PlayArea.globalSpeed >7)
        {
            MaximumVelocity();
            checkMax = true; checkMin = false; checkAvg = false;
            print("max");
        }

        // A globalSpeed above 6 but not above 7 matches no branch, so the previous velocitySpeed
        // is applied unchanged.
        rigidbody.velocity = Vector3.forward *velocitySpeed;

		
	}
}
