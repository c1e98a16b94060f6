/*
 * Runs one enemy: it sets its hit points from the floor number the player carries, turns toward
 * the player, and, for the "basic" AI, loops a coroutine that moves, stops and shoots. TakeDamage
 * lowers health, and Update copies it into HP for the text and spawns a coin and removes the enemy
 * once it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public int enemyType;
    public int health;
    public GameObject playerObject;

    public bool isAIActive;
    public int AIState;
    public bool stateChosen;
    public bool AIStateRunning;
    public bool movementAngleChosen;
    public float movementAngle;
    public bool behaviorRun;
    public float movementSpeed;
    public GameObject EnemyBullet;

    public GameObject GoldCoin;
    public GameObject SilverCoin;

    public string currentAI;

    public PlayerScript playerScript;
    public Rigidbody2D EnemyRigidbody;

    public const int MOVEA = 1;
    public const int MOVEB = 2;
    public const int SHOOT = 3;

    public int HP;
    public int MAXHP;
    public int currentFloor;

    public TextMesh HPTEXT;
    public string HPSTRING;

    public void Start()
    {
        AIState = 0;
        stateChosen = false;
        AIStateRunning = false;
        behaviorRun = true;
        // isAIActive is still false here, so a "basic" enemy starts its coroutine now; the first
        // move runs at once and uses only EnemyRigidbody.
        activateBehavior();
        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();
        currentFloor = playerScript.currentFloor;
        // Floor 4 gives 12, set as HP, MAXHP and health alike.
        HP = (currentFloor * 3);
        MAXHP = HP;
        health = HP;
    }

    public void Update() //the ai update method
    {
        // health is the value TakeDamage lowers; HP mirrors it, so after 3 damage on floor 4 the
        // text reads "HP: 9 / 12".
        HP = health;
        HPSTRING = "HP: " + HP + " / " + MAXHP;
        HPTEXT.text = HPSTRING;

        Vector2 direction = playerObject.transform.position - transform.position; //calculates angle for enemy to look at
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg; //calculating the angle in degrees
        Quaternion rotation = Quaternion.Euler(0, 0, angle); //This vector stores the rotation values for the enemy to be rotated.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10); //rotates the enemy towards the player's position.

        // isAIActive follows a 5-unit range, but a coroutine already running keeps going whatever
        // this becomes.
        if (Vector2.Distance(playerObject.transform.position, transform.position) < 5.0f)
        {
            isAIActive = true;
        }
        else
        {
            isAIActive = false;
        }

        if (health <= 0)
        {
            // The integer Range leaves out its upper bound, so the roll is 1 or 2: gold or silver,
            // even odds.
            int coinChance = Random.Range(1, 3);
            if (coinChance == 1)
            {
                Instantiate(GoldCoin, transform.position, transform.rotation);
            }
            if (coinChance == 2)
            {
                Instantiate(SilverCoin, transform.position, transform.rotation);
            }
            // Destroy takes effect at the end of the frame, after the coin has been spawned.
            Destroy(gameObject);
        }
    }

    public void TakeDamage (int damage)
    {
        health -= damage;
    }

    /// <summary>
    /// Acts only while isAIActive is false; "advanced" just sets the flag and starts no behavior.
    /// </summary>
    public void activateBehavior()
    {
        if (isAIActive == false)
        {
            if (currentAI == "basic")
            {
                StartCoroutine(BasicBehavior());

                isAIActive = true;

            }
            if (currentAI == "advanced")
            {
                isAIActive = true;
            }
        }
    }

    /// <summary>
    /// Each pass moves into one half-plane, stops and shoots, then moves into the other half and
    /// shoots again, with waits of 0.3 to 0.7 s. AIState gains 4 per pass and drops back to 1 once
    /// it reaches 4.
    /// </summary>
    IEnumerator BasicBehavior()
    {
        while (behaviorRun)
        {
            if (AIState >= 4)
            {
                AIState = 1;
            }

            AIStateRunning = true;
            movementAngleChosen = false;
            ActionMovementA();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
            // Zeroing velocity ends the move after the random wait.
            EnemyRigidbody.velocity = Vector3.zero;

            ActionShoot();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));

            AIStateRunning = true;
            movementAngleChosen = false;
            ActionMovementB();
            yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
            EnemyRigidbody.velocity = Vector3.zero;

            ActionShoot();
        }
    }

    public void ActionMovementA()
    {
        if (movementAngleChosen == false)
        {
            // The z rotation turns up counterclockwise, so 0 to 180 covers the left half: 90 gives
            // (-movementSpeed, 0).
            movementAngle = Random.Range(0.0f, 180.0f);
            Quaternion rotation = Quaternion.Euler(0, 0, movementAngle);

            EnemyRigidbody.velocity = rotation * (Vector3.up * movementSpeed);

            AIState = AIState + 1;
            AIStateRunning = false;
            movementAngleChosen = false;
        }


    }

    public void ActionMovementB()
    {
        if (movementAngleChosen == false)
        {
            // 180 to 360 covers the right half: 270 gives (movementSpeed, 0).
            movementAngle = Random.Range(180.0f, 360.0f);
            Quaternion rotation = Quaternion.Euler(0, 0, movementAngle);

            EnemyRigidbody.velocity = rotation * (Vector3.up * movementSpeed);

            AIState = AIState + 1;
            AIStateRunning = false;
            movementAngleChosen = false;
        }


    }

    public void ActionShoot()
    {
        AIState = AIState + 1;

        // The bullet takes the enemy's rotation, whose right axis Update turns toward the player,
        // so EnemyBulletScript sends it along that aim.
        Instantiate(EnemyBullet, transform.position, transform.rotation);

        AIStateRunning = false;
    }



}
