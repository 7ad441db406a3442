/*
 * Jitters the camera by random X and Y offsets every 0.01 seconds for a set length, then puts it
 * back at startPosition. Shake arms a repeating BeginShake and a one-shot StopShake, and the two
 * share shakeAmount.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{

    public Camera mainCamera;
    public Vector3 startPosition;

    private float shakeAmount;

    void Awake()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Shake(float amt, float length)
    {
        shakeAmount = amt;
        InvokeRepeating("BeginShake", 0, .01f);
        Invoke("StopShake", length);
    }

    void BeginShake()
    {
        if (shakeAmount > 0)
        {
            Vector3 camPos = mainCamera.transform.position;

            // Random.value lies in [0, 1], so the offset lies in [-amt, amt]. For example, with
            // amt 0.2 and a value of 0.75 the offset is 0.2*2*0.75-0.2 = 0.1. Each step adds to
            // the current position, so offsets accumulate until StopShake.
            float offsetX = Random.value * shakeAmount * 2 - shakeAmount;
            float offsetY = Random.value * shakeAmount * 2 - shakeAmount;

            camPos.x += offsetX;
            camPos.y += offsetY;

            mainCamera.transform.position = camPos;
        }
    }

    void StopShake()
    {
        CancelInvoke("BeginShake");
        // Writes startPosition to localPosition, which discards all the offsets added while
        // shaking.
        mainCamera.transform.localPosition = startPosition;
    }
}
