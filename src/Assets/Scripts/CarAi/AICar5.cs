/*
 * Moves one spawned road object along world z at a signed speed, picking a speed rule each frame
 * from PlayArea.globalSpeed. The isActive flag is shared by every path. It gates the speed rules,
 * and only one removal path can run per object. That removal path lowers
 * AiSpawner.totalCarsOnStage and frees this object's slot in AiSpawner.filledPos. A hit on the
 * player also slows the player, costs health, shakes the camera and blocks overtaking for one
 * second.
 */
using UnityEngine;
using System;

public class AICar5 : MonoBehaviour {
    public static AICar5 mee;
    /// <summary>
    /// Signed speed along world z; Update writes it into the rigidbody each frame, and negative
    /// values move the object backward.
    /// </summary>
    public float velocitySpeed;
    public float maxVelocitySpeed;
    public bool checkMin;
    public bool checkAvg;
    public bool checkMax;
    public bool isActive;
    public AudioClip animalHit;
    /// <summary>
    /// Slot this object clears in AiSpawner.filledPos. Awake sets it to 1, and AiSpawner overwrites
    /// it after Instantiate returns, because Awake has already run by then.
    /// </summary>
    public int filledpos=-1;

    private float minR;
    private float maxR;
    private float avgR;

    private float minVelIncrement;
    private float avgVelIncrement;
    private float maxVelIncrement;

    private Vector3 translatePos;

    void Awake()
    {
        filledpos = 1;
    }

	void Start () {
        mee = this;
        isActive = true;
	}

    public void MinimumVelocity()
    {
        // Integer Range excludes its maximum, so minR is 5 to 8 and the step is 1 or 2. Example:
        // at speed 6 with minR 7 the speed becomes 7 or 8.
        minR = UnityEngine.Random.Range(5, 9);
        minVelIncrement = UnityEngine.Random.Range(1, 3);
        if (velocitySpeed <= minR)
        {
           velocitySpeed += minVelIncrement;
        }
         
    }

    public void AverageVelocity()
    {
        // avgR is 3 or 4 and the step is always 1, so the speed climbs one per frame and stops at
        // 5 at most.
        avgR = UnityEngine.Random.Range(3, 5);
        avgVelIncrement = UnityEngine.Random.Range(1, 2);
        if (velocitySpeed <= avgR)
        {
            velocitySpeed += avgVelIncrement;
        }
    }

    public void MaximumVelocity()
    {
        // maxR is -25 to -21 and the float step is 4 to 5. Example: from -20 a step of 4.5 gives
        // -24.5, and a later draw of -25 allows one more step to about -29.
        maxR = UnityEngine.Random.Range(-25, -20);

        if (isActive == true)
        {
            maxVelIncrement = UnityEngine.Random.Range(4.0f, 5f);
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
        if (col.gameObject.tag == "AI" && isActive == true)
        {
            // Past z 155 an AI-to-AI hit removes this object; nearer, it only shows effects and is
            // pushed back while staying active.
            if (gameObject.transform.position.z > 155)
            {
                isActive = false;
                ContactPoint contact = col.contacts[0];
                Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                // At mass 500001 the explosion force of 2 and back force of 5 give almost no
                // acceleration.
                gameObject.rigidbody.mass = 500001;
                gameObject.rigidbody.AddExplosionForce(2, col.gameObject.transform.position, 5f, 5f);
                gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
                rigidbody.AddForce(Vector3.back * 5f);
                Destroy(gameObject, 2f);
            }
            else
            {
                ContactPoint contact = col.contacts[0];
                Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
                rigidbody.AddForce(Vector3.back * 5f);
            }

            // isActive is false here only after the far branch, so the slot and count are released
            // once; the > 0 test keeps the count from going negative.
            if (AiSpawner.totalCarsOnStage > 0 && isActive == false)
            {
                AiSpawner.totalCarsOnStage--;
            }
            if (isActive == false) AiSpawner.mee.filledPos[filledpos] = false;
        }

        if (col.gameObject.tag == "PlayerCar" && isActive == true)
        {

            PlayerCar.mee.currentDisplaySpeed = 10;
            HudText.mee.speedGui.text = "" + Mathf.Round(PlayerCar.mee.currentDisplaySpeed) + " km";
            AudioSource.PlayClipAtPoint(animalHit, GameObject.FindWithTag("MainCamera").transform.position);
            gameObject.GetComponentInChildren<Animator>().SetBool("death", true);
            PlayerCar.mee.Brake();
            isActive = false;
            PlayerCar.mee.canOvertake = false;
            Invoke("PermitOvertake", 1);
            CameraShake.shake = 1;
            ContactPoint contact = col.contacts[0];
            HudText.mee.DecreaseHealth(0.3f);
            Instantiate(Resources.Load("carDash"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            Instantiate(Resources.Load("dust"), contact.point, Quaternion.AngleAxis(180, Vector3.zero));
            rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            gameObject.rigidbody.mass = 1;
            // With isActive false, Update takes its else branch, where MaximumVelocity changes
            // nothing, so the object moves at -15 along z until destroyed 4 seconds later.
            velocitySpeed = -15;
            
            translatePos = new Vector3(transform.position.x + 40, transform.position.y, transform.position.z + 40);
            
                GameObject.Find("PlayArea").GetComponent<Animator>().speed = 1;
                HudText.currentSpeed = 10;
                

            AiSpawner.mee.filledPos[filledpos] = false;
            Destroy(gameObject, 4);
            if (AiSpawner.totalCarsOnStage > 0)
            {
                AiSpawner.totalCarsOnStage--;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // A marker named targetFront or targetBack removes the object after half a second and
        // releases its slot and count once.
        if ((other.collider.name == "targetFront" || other.collider.name == "targetBack") && isActive == true)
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

    void Update()
    {
        // Speed rules: globalSpeed up to 3 uses MinimumVelocity, above 3 up to 6 uses
        // AverageVelocity, and above 7 uses MaximumVelocity; the check flags record which rule
        // ran.
        if (isActive == true)
        {
            if (PlayArea.globalSpeed <= 3)
            {
                MinimumVelocity();
                checkMin = true;
                checkAvg = false;
                checkMax = false;
            }

            if (PlayArea.globalSpeed <= 6 && PlayArea.globalSpeed > 3)
            {
                checkAvg = true;
                checkMin = false;
                checkMax = false;
                AverageVelocity();
            }

            if (PlayArea.globalSpeed > 7)
            {
                MaximumVelocity();
                checkMax = true;
                checkMin = false;
                checkAvg = false;
            }
            // The whole velocity is overwritten, so x and y motion is discarded each frame.
            rigidbody.velocity = (Vector3.forward * velocitySpeed);

        }
        else
        {
			MaximumVelocity();
			gameObject.rigidbody.AddForce (Vector3.Cross(transform.right, transform.position) * 100);
            checkMax = true;
            checkMin = false;
            checkAvg = false;
            rigidbody.velocity = (Vector3.forward * velocitySpeed);

        }
    }
}
