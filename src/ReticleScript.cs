/*
 * Moves this object toward the mouse's world position each frame by the fraction moveSpeed. At the
 * default 1 it snaps straight to the cursor.
 */
using UnityEngine;

public class ReticleScript : MonoBehaviour
{
    private Vector3 mousePosition;
    public float moveSpeed = 1f;


    void Update()
    {
        //Player Reticle to draw a reliable aim
        mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed);
    }

}
