/*
 * Keeps this object's world rotation as it was on Awake by restoring it every frame.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour
{
    private Quaternion rotation;

    private void Awake()
    {
        rotation = transform.rotation;
    }

    private void Update()
    {
        transform.rotation = rotation;
    }
}
