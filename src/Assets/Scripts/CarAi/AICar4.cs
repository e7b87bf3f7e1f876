/*
 * Drives one AI car along Z, using the same speed rules, collision handling and spawner
 * bookkeeping as the other AI car classes. The differences are its minimum range, its light-mass
 * reaction to the player car, and its post-hit motion. While active, Update picks a rule from
 * PlayArea.globalSpeed. Once deactivated, it applies a position-dependent sideways force each
 * frame and keeps writing the frozen velocitySpeed. The counter and filledPos slot are released at
 * most once per car, since every handler checks isActive first.
 */
using UnityEngine;

public class AICar4 : MonoBehaviour 
{
    public static AICar4 mee;

    public float velocitySpeed;
    public float maxVelocitySpeed;
    public bool checkMin;
    public bool checkAvg;
    public bool checkMax;
    public bool isActive;

    private float minR;
    private float maxR;
    private float avgR;
    private float minVelIncrement;
    private float avgVelIncrement;
    private float maxVelIncrement;
    private Vector3 translatePos;
    public int filledpos = -1;

    private void Awake()
    {
        // Resets the slot index to 1 in Awake, so only later assignments choose a different slot.
        filledpos = 1;
    }

	void Start () 
	{	
        mee = this;
        isActive = true;
	}

    public void MinimumVelocity()
    {
        // minR is 15 to 19 and the step is 2 or 3.
        minR = Random.Range(15, 20);
        minVelIncrement = Random.Range(2, 4);
        if (velocitySpeed <= minR)
        {
            velocitySpeed += minVelIncrement;
        }

    }

    public void AverageVelocity()
    {
        avgR = Random.Range(3, 5);
        avgVelIncrement = Random.Range(1, 2);
        if (velocitySpeed <= avgR)
        {
            velocitySpeed += avgVelIncrement;
        }

    }

    public void MaximumVelocity()
    {
        // maxR is -25 to -21, and each step subtracts a float from 4 to 5. For example, a speed of
        // -18 with maxR -22 drops to somewhere between -23 and -22.
        maxR = Random.Range(-25, -20);
        if (isActive)
        {
            maxVelIncrement = Random.Range(4f, 5f);
            if (velocitySpeed >= maxR)
            {
                velocitySpeed -= maxVelIncrement;
            }
        }
        

    }
   
    void PermitOvertake()
    {
        PlayerCar.mee.canOvertake = true;
    }
  
    void OnCollisionEnter(Collision col)
    {
        
        if (col.gameObject.tag == "AI"&& isActive)
        {
            // An AI-to-AI hit removes the car only beyond z 155. Closer hits just spawn effects
            // and push it back.
            if (gameObject.transform.position.z > 155f)
            {
                isActive = false;
                var contact = col.contacts[0];
                Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                gameObject.rigidbody.mass = 500001;
                gameObject.rigidbody.AddExplosionForce(2, col.gameObject.transform.position, 5, 5);
                gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
                rigidbody.AddForce(Vector3.back * 5);
                Destroy(gameObject, 2f);
            }
            else
            {
                var contact = col.contacts[0];
                Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                rigidbody.AddForce(Vector3.back * 5);
                
            }
            // isActive was true on entry, so a false value means this hit deactivated the car, and
            // the count is decremented only once.
            if (AiSpawner.totalCarsOnStage > 0 && !isActive)
            {
                AiSpawner.totalCarsOnStage--;
            }
            if (!isActive) AiSpawner.mee.filledPos[filledpos] = false;
        }

        if (col.gameObject.tag == "PlayerCar"&& isActive)
        {
            PlayerCar.mee.Brake();
            isActive = false;
            PlayerCar.mee.canOvertake = false;
            
            Invoke("PermitOvertake",1f);
            CameraShake.shake = 1;
            var contact = col.contacts[0];
            HudText.mee.DecreaseHealth(0.3f);
            Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            // Unlike the heavy masses in the other AI car classes, a mass of 1 lets the later
            // forces move this car easily. Its speed is frozen at -15 for the inactive Update
            // branch to keep applying.
            gameObject.rigidbody.mass = 1;
            velocitySpeed = -15;
            translatePos = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z + 40);
            GameObject.Find("PlayArea").GetComponent<Animator>().speed = 1f;
            HudText.currentSpeed = 10f;
            AiSpawner.mee.filledPos[filledpos] = false;
            // Destroyed after 4 seconds rather than 2, so the post-hit motion plays out longer.
            Destroy(gameObject, 4f);
            if (AiSpawner.totalCarsOnStage > 0)
            {
                AiSpawner.totalCarsOnStage--;
            }
        }
      
    }

    void OnTriggerEnter(Collider other)
    {
        // Reaching either named trigger removes the car after half a second and frees its slot.
        if ((other.collider.name == "targetFront" || other.collider.name == "targetBack")&& isActive)
        {
            isActive = false;
            Destroy(gameObject, 0.5f);
            if (AiSpawner.totalCarsOnStage > 0)
            {
                AiSpawner.totalCarsOnStage--;
            }
            AiSpawner.mee.filledPos[filledpos] = false;
        }

    }

	void Update () 
	{
        if (isActive)
        {
            if (PlayArea.globalSpeed <= 3)
            {
                MinimumVelocity();
                checkMin = true; checkAvg = false; checkMax = false;
            }

            if (PlayArea.globalSpeed <= 6 && PlayArea.globalSpeed > 3)
            {
                checkAvg = true; checkMin = false; checkMax = false;
                AverageVelocity();
            }

            if (PlayArea.globalSpeed > 7)
            {
                MaximumVelocity();
                checkMax = true; checkMin = false; checkAvg = false;
            }

            rigidbody.velocity = Vector3.forward *velocitySpeed; 
        }
        else
        {
            // MaximumVelocity is a no-op once inactive, so velocitySpeed stays at the value set on
            // deactivation.
            MaximumVelocity();
            
            // The force is the cross product of the car's right axis and its world position, so
            // its size grows with the car's distance from the world origin.
            gameObject.rigidbody.AddForce(Vector3.Cross(transform.right, transform.position) * 100);
            checkMax = true; checkMin = false; checkAvg = false;
            rigidbody.velocity = Vector3.forward * velocitySpeed;
        }
        
		
	}
}
