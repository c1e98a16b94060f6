/*
 * Turns the shopkeeper toward the player, tells PlayerScript whether the player is in talking
 * range, and fades a speech bubble in or out when E is pressed in range. The bubble colour lives
 * in bubbleColor, is stepped every frame and is copied to the bubble's sprite. A new random bubble
 * sprite is picked when E is pressed while the bubble is mostly transparent.
 */
using UnityEngine;

public class ShopKeeperScript : MonoBehaviour
{
    public GameObject playerObject;

    public bool canTalk;

    public GameObject speechBubble;
    public SpriteRenderer sprite;
    public bool isBubbleShowing;
    public Color bubbleColor;
    public float changeSpeed;

    public Sprite bubble1;
    public Sprite bubble2;
    public Sprite bubble3;
    public Sprite bubble4;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        sprite = speechBubble.GetComponent<SpriteRenderer>();
        isBubbleShowing = false;
        changeSpeed = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
        sprite.color = bubbleColor;

        //Lets shopkeeper face player
        Vector2 direction = playerObject.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(0, 0, angle);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10f);

        //Check distance between player and shopkeeper
        if (Vector2.Distance(playerObject.transform.position, transform.position) < 2)
        {
            // Within 2 units the player's shop prompt shows. This is written every frame, so it
            // also clears when the player walks away.
            canTalk = true;
            playerObject.GetComponent<PlayerScript>().isInteractableShop = true;
        }
        else
        {
            canTalk = false;
            playerObject.GetComponent<PlayerScript>().isInteractableShop = false;
        }

        if(canTalk && Input.GetKeyDown(KeyCode.E))
        {
            isBubbleShowing = !isBubbleShowing;
        }

        // Colour channels step by 0.05 per frame, so a full fade from alpha 0 to 1 takes 20 frames
        // and its speed depends on frame rate.
        if(isBubbleShowing && bubbleColor.a < 1)
        {
            bubbleColor.a += changeSpeed;
            bubbleColor.b += changeSpeed;
            bubbleColor.g += changeSpeed;
            bubbleColor.r += changeSpeed;
        }

        if (!isBubbleShowing && bubbleColor.a > 0)
        {
            bubbleColor.a -= changeSpeed;
            bubbleColor.b -= changeSpeed;
            bubbleColor.g -= changeSpeed;
            bubbleColor.r -= changeSpeed;
        }
     
        // When opening from hidden, alpha is still 0, so the same E press that toggles the bubble
        // also picks its sprite. Random.Range(1, 5) with integers returns 1 to 4.
        if(bubbleColor.a < 0.5 && Input.GetKeyDown(KeyCode.E)) //When text fades out, spawn next text in random sequence
        {
            switch(Random.Range(1, 5))
            {
                case 1:
                    sprite.sprite = bubble1;
                    break;
                case 2:
                    sprite.sprite = bubble2;
                    break;
                case 3:
                    sprite.sprite = bubble3;
                    break;
                case 4:
                    sprite.sprite = bubble4;
                    break;
            }
        }
    }
}
