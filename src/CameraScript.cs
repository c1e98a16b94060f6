/*
 * Places the camera each frame near the player, leaning slightly toward the reticle, and adds the
 * shake offset that CameraShakeScript produces. It looks up the player, reticle and shake
 * component by name every frame.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject playerObject;
    public GameObject reticleObject;

    Vector2 Offset;
    Vector3 lerpPosition;
    Vector3 finalPosition;

    public Vector3 pubPosition;
    public Vector3 shakePosition;

    public CameraShakeScript camShakeScript;

    private void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");

        // Offset keeps only x and y, fixed from the starting layout; depth comes from
        // finalPosition instead.
        Offset = transform.position - playerObject.transform.position;

        finalPosition.z = -10;
    }

    private void Update()
    {
        camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();
        shakePosition = camShakeScript.camTransform;
        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");
        // The lean is 5% of the way to the reticle: player at (0,0) and reticle at (10,0) give
        // (0.5,0) before Offset is added.
        lerpPosition = Vector2.Lerp(playerObject.transform.position, reticleObject.transform.position, 0.05f) + Offset;

        // lerpPosition has z 0, so the camera's depth is -10 plus the shake's z.
        transform.position = finalPosition + lerpPosition + shakePosition;

        pubPosition = transform.position;

    }
}
