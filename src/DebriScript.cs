/*
 * Pushes a debris piece in a random direction with a random spin when it spawns, and stops it
 * colliding with the player after their first contact.
 */
using UnityEngine;

public class DebriScript : MonoBehaviour
{
    public Vector2 direction;
    public float force;
    public Rigidbody2D rb2D;
    public Collider2D col2D;

    // Start is called before the first frame update
    void Start()
    {
        direction.x = Random.Range(-1.0f, 1.0f);
        direction.y = Random.Range(-1.0f, 1.0f);
        // direction (0.5, -0.2) with force 3 gives a push of (15, -6).
        rb2D.AddForce(direction * force * 10);
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0.0f, 360.0f)); //rotates the debris randomly.
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Ignoring the pair after first contact lets the player walk through debris rather
            // than shove it.
            Physics2D.IgnoreCollision(collision.collider, col2D);
        }
            
    }

}
