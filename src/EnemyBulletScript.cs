/*
 * Moves an enemy shot forward along its own right axis and checks ahead with a raycast each frame.
 * A Player hit calls PlayerScript.TakeDamage; Wall and Breakable Wall hits just remove the shot.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour
{
    public GameObject playerObject;

    public float BulletSpeed;

    public float Distance;

    public LayerMask whatIsSolid;

    public int damage;

    public int LifeTime;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        // The shot removes itself after LifeTime seconds even if it hits nothing.
        Invoke("DestroyProjectile", LifeTime);
    }

    // Update is called once per frame
    void Update()
    {
        // The ray looks Distance units ahead along the facing; a hit on a whatIsSolid collider
        // with another tag is passed through.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, transform.right, Distance, whatIsSolid);
        if (hitInfo.collider != null)
        {
            if (hitInfo.collider.CompareTag("Player"))
            {
                Debug.Log("Player has been hit");
                hitInfo.collider.GetComponent<PlayerScript>().TakeDamage(damage);
                DestroyProjectile();

            }
            if (hitInfo.collider.CompareTag("Wall"))
            {
                DestroyProjectile();
            }
            // A breakable wall stops the shot but takes no damage from it here.
            if (hitInfo.collider.CompareTag("Breakable Wall"))
            {
                DestroyProjectile();
            }
        }

        // Translate works in local space, so the shot travels along the facing it was spawned
        // with.
        transform.Translate(Vector2.right * BulletSpeed * Time.deltaTime);
    }

    private void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
