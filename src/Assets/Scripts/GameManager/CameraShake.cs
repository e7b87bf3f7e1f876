/*
 * Jitters the camera around one of three positions cached from PlayerCar while the static shake
 * timer is above zero; other scripts start a shake by setting shake.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    public static float shake = 0;

    private Vector3 originalPos;
    private Vector3 originalPos2;
    private Vector3 originalPos3;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent<Transform>();
        }
        shake = 0f;
    }

    void OnEnable()
    {
    }

    void Start()
    {
        // Rest positions are read once, so the jitter centres stay where the cam points were at
        // Start.
        originalPos = PlayerCar.mee.camPos1.transform.position;
        originalPos2 = PlayerCar.mee.camPos2.transform.position;
        originalPos3 = PlayerCar.mee.camPos3.transform.position;
    }

    void Update()
    {
        if (shake > 0)
        {
            // PlayerPrefs currentCam selects the centre; other values move nothing, but the timer
            // still decays.
            if (PlayerPrefs.GetInt("currentCam") == 1)
            {
                camTransform.position = originalPos + Random.insideUnitSphere * shakeAmount;
            }

            if (PlayerPrefs.GetInt("currentCam") == 2)
            {
                camTransform.position = originalPos2 + Random.insideUnitSphere * shakeAmount;
            }

            if (PlayerPrefs.GetInt("currentCam") == 3)
            {
                print("shaking in 3");
                camTransform.position = originalPos3 + Random.insideUnitSphere * shakeAmount;
            }
            // Example: shake 1 with decreaseFactor 1 lasts about one second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
        }
    }
}
