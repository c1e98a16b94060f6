/*
 * Moves a player bullet forward each frame and casts a short ray ahead of it. The ray damages an
 * enemy or breakable wall, or stops at a wall. Start reads damage and speed from the persistent
 * player object and adds a little shake to the main camera for each shot.
 */
using UnityEngine;

public class PlayerBulletScript : MonoBehaviour
{
    public GameObject playerObject;
    public PlayerScript playerScript;

    // Speed of bullet
    public float BulletSpeed;

    // Distance at which bullet is destroyed
    public float LifeTime;
    public float maxBulletSpeed;

    public float Distance;
    public LayerMask whatIsSolid;

    public int damage;

    public CameraShakeScript camShakeScript;
    private void Start()
    {
        camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();
        camShakeScript.shakeDuration += 0.06f;


        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();

        maxBulletSpeed = 30f;

        damage = playerScript.bulletDamage;
        BulletSpeed = playerScript.bulletSpeed;

        //Setting bullet speed as the default 20 or lower than the max bullet speed 30
        if(BulletSpeed > maxBulletSpeed)
        {
            // The default 20 plus a +15 speed upgrade gives 35, which is capped here to 30.
            BulletSpeed = maxBulletSpeed;
        }

        //Destroy after a certain period of time
        Invoke("DestroyProjectile", LifeTime);
    }

     void Update()
    {
        // The ray reaches Distance units along the bullet's facing, so a hit registers before the
        // bullet reaches the collider. Only layers in whatIsSolid count.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, transform.right, Distance, whatIsSolid);

        Debug.DrawRay(transform.position, transform.right, Color.red);

        // A collider has one tag, so at most one branch runs. A solid hit with any other tag
        // leaves the bullet flying.
        if(hitInfo.collider != null)
        {
            if (hitInfo.collider.CompareTag("Enemy"))
            {
                hitInfo.collider.GetComponent<EnemyScript>().TakeDamage(damage);

                DestroyProjectile();
            }

            if (hitInfo.collider.CompareTag("Wall"))
            {
                DestroyProjectile();
            }

            if (hitInfo.collider.CompareTag("Breakable Wall"))
            {
                hitInfo.collider.GetComponent<BreakableWallScript>().TakeDamage(damage);

                DestroyProjectile();
            }

        }
        

        transform.Translate(Vector2.right * BulletSpeed * Time.deltaTime);
    }

    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
