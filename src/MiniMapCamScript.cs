/*
 * Keeps the minimap camera over the player at depth -37, easing toward the player from its own
 * last position.
 */
using UnityEngine;

public class MiniMapCamScript : MonoBehaviour
{
    public GameObject playerObject;
    public GameObject reticleObject;

    Vector2 Offset;
    Vector3 lerpPosition;
    Vector3 finalPosition;

    private void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");

        Offset = transform.position - playerObject.transform.position;

        finalPosition.z = -37;
    }

    private void Update()
    {
        playerObject = GameObject.Find("Player Mask");
        reticleObject = GameObject.Find("Reticle");
        // The result is player + 0.05 × (own − player) + Offset, so the camera settles at player +
        // Offset / 0.95 rather than exactly at Offset.
        lerpPosition = Vector2.Lerp(playerObject.transform.position, transform.position, 0.05f) + Offset;

        // lerpPosition has z 0, so finalPosition alone sets the depth to -37.
        transform.position = finalPosition + lerpPosition;

    }
}
