/*
 * Produces a random offset in camTransform that CameraScript adds to the camera position. Setting
 * shakeDuration above zero starts a shake, which runs down over time and then settles back to
 * originalPos.
 */
using UnityEngine;

public class CameraShakeScript : MonoBehaviour
{
    public float shakeAmount = 0.1f;
    public float decreaseFactor = 1f;
    public Vector3 camTransform;
    public float shakeDuration;

    public CameraScript camScript;

    private Vector3 originalPos;

    public void Awake()
    {
        camScript = GameObject.Find("Main Camera").GetComponent<CameraScript>();
    }

    public void OnEnable()
    {
        // originalPos is the rest offset, captured when the component is enabled.
        originalPos = camTransform;
    }

    public void Update()
    {
        camScript = GameObject.Find("Main Camera").GetComponent<CameraScript>();


        if (shakeDuration > 0)
        {
            // insideUnitSphere scaled by 0.1 keeps each jitter within 0.1 units of the rest
            // offset, on all three axes.
            camTransform = originalPos + Random.insideUnitSphere * shakeAmount;

            // With decreaseFactor 1, a shakeDuration of 0.5 lasts half a second.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform = originalPos;
        }
    }
}
