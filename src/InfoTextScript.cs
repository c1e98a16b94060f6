/*
 * Fades a text bubble in when the player is within 7 units and out otherwise, moving all four
 * colour channels together by changeSpeed each frame.
 */
using UnityEngine;

public class InfoTextScript : MonoBehaviour
{
    public GameObject playerObject;
    public bool canShow;
    public Color bubbleColor;

    public float changeSpeed;

    public TextMesh infoRend;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        changeSpeed = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
        // The distance uses x and y only, because both positions are turned into Vector2.
        if (Vector2.Distance(playerObject.transform.position, transform.position) < 7.0f)
        {
            canShow = true;
        }
        else
        {
            canShow = false;
        }
        // At 0.05 per frame a full fade takes 20 frames, so its length in seconds follows the
        // frame rate.
        if (canShow == true && bubbleColor.a < 1)
        {
            // Raising r, g and b with alpha makes a colour that starts at (0,0,0,0) brighten
            // toward white as it appears.
            bubbleColor.a = bubbleColor.a + changeSpeed;
            bubbleColor.b = bubbleColor.b + changeSpeed;
            bubbleColor.g = bubbleColor.g + changeSpeed;
            bubbleColor.r = bubbleColor.r + changeSpeed;
        }

        // Fading out lowers all channels at the same rate, back toward transparent black.
        if (canShow == false && bubbleColor.a > 0)
        {
            bubbleColor.a = bubbleColor.a - changeSpeed;
            bubbleColor.b = bubbleColor.b - changeSpeed;
            bubbleColor.g = bubbleColor.g - changeSpeed;
            bubbleColor.r = bubbleColor.r - changeSpeed;
        }

        infoRend.color = bubbleColor;

    }
}
