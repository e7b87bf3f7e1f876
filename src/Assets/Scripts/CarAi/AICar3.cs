/*
 * Runs one AI car whose velocity is applied along Vector3.back, so a positive velocitySpeed moves
 * it toward negative Z. While isActive is true, Update picks a speed rule from
 * PlayArea.globalSpeed, and in every rule the speed can only grow. Collisions with AI cars past z
 * 155, with the player car, or with the targetFront or targetBack triggers deactivate the car.
 * Each of these lowers AiSpawner.totalCarsOnStage, frees its filledPos slot and schedules
 * destruction, at most once per car, because all handlers test isActive first.
 */
using UnityEngine;

public class AICar3 : MonoBehaviour 
{
    public static AICar3 mee;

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
        // Overrides any Inspector value with 1 before other code can read it.
        filledpos = 1;
    }

	void Start () 
	{	
        mee = this;
        isActive = true;
	}

    public void MinimumVelocity()
    {
        // minR is 10 to 14 and the step is 2 or 3, because integer ranges leave out the upper
        // bound.
        minR = Random.Range(10, 15);
        minVelIncrement = Random.Range(2, 4);
        if (velocitySpeed <= minR)
        {
            velocitySpeed += minVelIncrement;
        }

    }

    public void AverageVelocity()
    {
        // avgR is 16 to 54, and the step is always 1.
        avgR = Random.Range(16,55);
        avgVelIncrement = Random.Range(1, 2);
        if (velocitySpeed <= avgR)
        {
            velocitySpeed += avgVelIncrement;
        }

    }

    public void MaximumVelocity()
    {
        // Grows the speed by 3 or 4 while it is at or below a cap of 50 to 59, and only while
        // active.
        maxR = Random.Range(50, 60);
        if (isActive)
        {
            maxVelIncrement = Random.Range(3, 5);
            if (velocitySpeed <= maxR)
            {
                Debug.Log("max increament value+ of car 3"  + maxVelIncrement);
                velocitySpeed += maxVelIncrement;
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
            // Only a car past z 155 is removed by an AI-to-AI hit. Otherwise it gets effects and a
            // push, and it stays active.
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
            
            // The count and slot change only when this hit just cleared isActive.
            if (AiSpawner.totalCarsOnStage > 0 && !isActive)
            {
                AiSpawner.totalCarsOnStage--;
            }

            if (!isActive) AiSpawner.mee.filledPos[filledpos] = false;
        }

        if (col.gameObject.tag == "PlayerCar" && isActive)
        {
            // Brakes the player, blocks overtaking for one second through the name-based Invoke,
            // applies 0.3 damage and shakes the camera.
            PlayerCar.mee.Brake();
            translatePos = new Vector3(transform.position.x + 1f, 0, transform.position.z + 1f);
            gameObject.transform.Translate(translatePos * Time.deltaTime);
            isActive = false;
            PlayerCar.mee.canOvertake = false;
            CameraShake.shake = 1;
            Invoke("PermitOvertake", 1f);
            var contact = col.contacts[0];
            HudText.mee.DecreaseHealth(0.3f);
            Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            gameObject.rigidbody.mass = 500000;
            gameObject.rigidbody.AddForce(0, 0, 200);
            // Update's inactive branch never writes rigidbody.velocity, so this value is not
            // pushed to the body, and physics alone moves it until it is destroyed two seconds
            // later.
            velocitySpeed = 5;
            GameObject.Find("PlayArea").GetComponent<Animator>().speed = 1f;
            HudText.currentSpeed = 10f;
            AiSpawner.mee.filledPos[filledpos] = false;
            Destroy(gameObject, 2f);
            if (AiSpawner.totalCarsOnStage > 0)
            {
                AiSpawner.totalCarsOnStage--;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        
        // Hitting either named trigger removes the car after half a second.
        if ((other.collider.name == "targetFront" || other.collider.name == "targetBack") && isActive)
        {
            isActive = false;
            Destroy(gameObject, 0.5f);
            if (AiSpawner.totalCarsOnStage >0)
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

            // Back rather than forward, so this car's positive speeds run the other way from the
            // cars that use Vector3.forward.
            rigidbody.velocity = Vector3.back * velocitySpeed; 
        }
        else
        {
            MaximumVelocity();
            print("in else");
            checkMax = true; checkMin = false; checkAvg = false;
        }
        
		
	}
}
