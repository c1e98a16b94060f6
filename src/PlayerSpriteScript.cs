using UnityEngine;

public class PlayerSpriteScript : MonoBehaviour
{
    public GameObject playerReticle;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Rotates gun firing point towards mouse position
        // distance between object and gun firing point
        Vector2 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // use vector3 to calculate angle
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(0, 0, angle);
        // Interpolating by frame time means the sprite trails the mouse aim instead of snapping to
        // it.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 20f);
    }
}
