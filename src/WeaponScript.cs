using UnityEngine;

public class WeaponScript : MonoBehaviour
{
    //Holding the player's bullets
    public GameObject PlayerBullet;
    public Transform shotStart;

    //velocity for player's shots
    private float timeBtwShots;
    public float startTimeBtwShots;
    public float offset;

    public UnityEngine.SceneManagement.Scene mainMenu;
    public UnityEngine.SceneManagement.Scene activeScene;
    // Update is called once per frame
    void Update()
    {
        // The default Scene structs compare equal unless they are assigned, in which case aiming
        // is skipped.
        if(activeScene != mainMenu)
        {
            //Rotates gun firing point towards mouse position
            // distance between object and gun firing point
            Vector2 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
            // use vector3 to calculate angle
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            shotStart.transform.rotation = Quaternion.Euler(0, 0, angle);
        }


        
        //Instantiates player's bullets when they click.
        if(timeBtwShots <= 0 && Input.GetMouseButtonDown(0))
        {
            Instantiate(PlayerBullet, shotStart.position, shotStart.transform.rotation);
            timeBtwShots = startTimeBtwShots;
        }

        if(timeBtwShots > 0)
        {
            timeBtwShots -= Time.deltaTime;
        }


        
    }
}
