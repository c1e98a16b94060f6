/*
 * Tracks a wall's hit points, greys its sprite by damage level, and breaks it into debris.
 * TakeDamage only lowers HP; the next Update reacts to the new value, so a hit shows or breaks the
 * wall one frame later.
 */
using UnityEngine;

public class BreakableWallScript : MonoBehaviour
{
    public int HP;

    public GameObject debris;
    public Vector3 currentPos;
    public Quaternion debrisRotation;

    public SpriteRenderer spriteRenderer;

    public float radius = 5.0f;
    public float power = 10.0f;

    void Update()
    {
        currentPos = transform.position;

        // Darker grey means fewer hits left: 3 or more is 0.9, then 0.7 at 2 and 0.6 at 1.
        if (HP >= 3)
        {
            spriteRenderer.color = new Color(0.9f, 0.9f, 0.9f);
        }
        if (HP == 2)
        {
            spriteRenderer.color = new Color(0.7f, 0.7f, 0.7f);
        }
        if (HP == 1)
        {
            spriteRenderer.color = new Color(0.6f, 0.6f, 0.6f);
        }
        if (HP < 1)
        {
            // Four debris copies are spawned at the wall's last position, all with the same
            // rotation field; each DebriScript then picks its own push and spin.
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);
            Instantiate(debris, currentPos, debrisRotation);
            Destroy(gameObject);
        }
    }

    public void TakeDamage(int damage)
    {
        // No lower bound, so a hit of 5 on HP 2 leaves -3, which still counts as broken.
        HP -= damage;
    }
}
