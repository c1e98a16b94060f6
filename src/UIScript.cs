/*
 * Draws the HUD each frame from the persistent player's PlayerScript: coin count, floor number,
 * the three upgrade slots, and a health bar whose size and colour follow current over maximum
 * health. Discard buttons forward to PlayerScript.DiscardItem, the same path as keys 1 to 3.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIScript : MonoBehaviour
{
    //Coin Text Displaying Collected Coins
    public Text coinTextDisplay;
    public float coinTextFloat;

    //Current Floor
    public Text floorNumberDisplay;

    //Player Healthbar 
    public Text healthBarText;

    public GameObject upgradesDisplay;

    public GameObject playerObject;
    public PlayerScript playerScript;

    public float healthBarMax;
    public float playerHealth;
    public float barDisplay;

    public GameObject hpBar;
    public Color lerpedColor;

    public SpriteRenderer hpBarSR;
    public GameObject hpBarReal;
    public Vector2 pos = new Vector2(50, 60);
    public Vector2 size = new Vector2(200, 50);

    public GameObject SLOT1UI;
    public GameObject SLOT2UI;
    public GameObject SLOT3UI;

    public Image SLOT1IMG;
    public Image SLOT2IMG;
    public Image SLOT3IMG;

    public Text SLOT1TEXT;
    public Text SLOT2TEXT;
    public Text SLOT3TEXT;

    public Button DISCARD0;
    public Button DISCARD1;
    public Button DISCARD2;

    public void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();
        hpBar = GameObject.Find("HPPAR");
        hpBarReal = GameObject.Find("HP Bar");
        hpBarSR = hpBar.GetComponent<SpriteRenderer>();
        pos.x = 150;
        pos.y = 70;
        size.x = 360;
        size.y = 110;

        SLOT1IMG = SLOT1UI.GetComponent<Image>();
        SLOT2IMG = SLOT2UI.GetComponent<Image>();
        SLOT3IMG = SLOT3UI.GetComponent<Image>();

        // Each lambda captures its slot number as a constant, so button 0 always discards slot 0.
        DISCARD0.onClick.AddListener(() => DiscardItem(0));
        DISCARD1.onClick.AddListener(() => DiscardItem(1));
        DISCARD2.onClick.AddListener(() => DiscardItem(2));
    }

    public void Update()
    {
        coinTextFloat = playerScript.coinAmount;
        coinTextDisplay.text = "Coins Collected: " + coinTextFloat.ToString();

        floorNumberDisplay.text = "Floor " + playerScript.currentFloor;

        healthBarText.text = "HP: " + playerHealth + " / " + healthBarMax;
        playerHealth = playerScript.PlayerHealth;
        healthBarMax = playerScript.MaxPlayerHealth;
        // The ratio of current to maximum health drives both colour and bar. At 30 of 100 the
        // colour is 30% of the way from red to green and the bar's x scale is -0.3.
        barDisplay = playerHealth / healthBarMax * 1;
        lerpedColor = Color.Lerp(Color.red, Color.green, barDisplay);

        hpBar.transform.localScale = new Vector3(playerHealth / healthBarMax * -1, 1, 0);

        // Colour goes on the renderer of the "HP Bar" object while the scale above goes on
        // "HPPAR". hpBarSR is looked up again here every frame.
        hpBarSR = hpBarReal.GetComponent<SpriteRenderer>();
        hpBarSR.color = lerpedColor;

       

        // Slots 0 to 2 of inventoryArray are read, so the array must hold at least three entries.
        AssignUI(0, SLOT1IMG, SLOT1TEXT);
        AssignUI(1, SLOT2IMG, SLOT2TEXT);
        AssignUI(2, SLOT3IMG, SLOT3TEXT);

    }

    public void DiscardItem(int slot)
    {
        playerScript.DiscardItem(slot);
    }

    public void AssignUI(int index, Image UISQUARE, Text UITEXT)
    {
        //Set upgrade UI for each colour
        if (playerScript.inventoryArray[index] != null)
        {
            // Paid and free variants of a type share a colour and label. The three type checks
            // exclude each other, so at most one applies.
            if (playerScript.inventoryArray[index].type == Upgrade.UpgradeType.Damage || playerScript.inventoryArray[index].type == Upgrade.UpgradeType.DamageFree)
            {
                UISQUARE.color = new Color32(255, 000, 000, 255);
                UITEXT.text = "DMG +" + playerScript.inventoryArray[index].amount;
            }

            if (playerScript.inventoryArray[index].type == Upgrade.UpgradeType.Health || playerScript.inventoryArray[index].type == Upgrade.UpgradeType.HealthFree)
            {
                UISQUARE.color = new Color32(000, 255, 000, 255);
                UITEXT.text = "HPMAX +" + playerScript.inventoryArray[index].amount;
            }

            if (playerScript.inventoryArray[index].type == Upgrade.UpgradeType.Speed || playerScript.inventoryArray[index].type == Upgrade.UpgradeType.SpeedFree)
            {
                UISQUARE.color = new Color32(000, 255, 255, 255);
                UITEXT.text = "SPD +" + playerScript.inventoryArray[index].amount;
            }
        }
        

        // An empty slot resets to white with "EMPTY", which clears a slot's old label after a
        // discard.
        if (playerScript.inventoryArray[index] == null)
        {
            UISQUARE.color = new Color32(255, 255, 255, 255);
            UITEXT.text = "EMPTY";
        }
    }
}
