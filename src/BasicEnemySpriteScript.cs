/*
 * Each physics step, turns this object toward the object named Player Mask, easing toward the
 * target angle rather than snapping to it.
 */
using UnityEngine;

public class BasicEnemySpriteScript : MonoBehaviour
{
    public GameObject playerObject;
    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
    }

    void FixedUpdate()
    {
        Vector2 direction = playerObject.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(0, 0, angle);
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with 0.02 s each call closes
        // about 20% of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
    }
}
