using UnityEngine;

//Upgrade class to stamp onto the upgrades that the player holds in their inventory
public class Upgrade
{
    /// <summary>
    /// Starts at 1, so the int value shown in showUpgradeNum is never 0 for a valid type. Each stat
    /// has a paid and a free variant that differ only in cost.
    /// </summary>
    public enum UpgradeType
    {
        Damage = 1,
        DamageFree,
        Health,
        HealthFree,
        Speed,
        SpeedFree,
    }
    //Data member to hold the type of upgrades such as Damage, Health and Speed.
    public UpgradeType type;

    //Data member to hold the value of the upgrade
    public int amount;

}

/// <summary>
/// A pickable shop upgrade; its amount and price scale with the player's floor when the item
/// spawns.
/// </summary>
public class UpgradeItemScript : MonoBehaviour
{
   

  public Upgrade.UpgradeType upgradeType;

    //Variable to define how much the upgrade does, for example it can buff the health, give player +20 damage, etc
    public int upgradeAmount;
    public GameObject playerObject;
    PlayerScript playerScript;

    /// <summary>
    /// This is the same object passed to PickupItem, so the inventory keeps a reference to it after
    /// this GameObject is destroyed.
    /// </summary>
    Upgrade upgrade = new Upgrade();

    public bool isPlayerTouching;
    public Collider2D thisCollider;
    public Collider2D playerCollider;

    public float itemValue;
    public float compareItemValue;

    public float currentFloor;
    public TextMesh itemInfo;
    public GameObject itemValues;
    public ItemValues itemValuesScript;

    [SerializeField] public int showUpgradeNum;

    public void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();
        playerCollider = playerObject.GetComponent<Collider2D>();
        thisCollider = GetComponent<Collider2D>();
        currentFloor = playerScript.currentFloor;

        upgrade.type = upgradeType;
        showUpgradeNum = (int) upgradeType;

        if (upgradeType == Upgrade.UpgradeType.Damage)
        {
            // The float Range is inclusive, then truncated; on floor 2 it gives 4 to 8, and the
            // price is ten times that, for example 6 costs 60.
            int tempAmount = (int)Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = tempAmount * 10;
            itemInfo.text = "DMG +" + tempAmount + "\nCost: " + itemValue;
            upgradeAmount = tempAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.DamageFree)
        {
            int tempAmount = (int) Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = 0;
            itemInfo.text = "DMG +" + tempAmount;
            upgradeAmount = tempAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.Health)
        {
            int tempAmount = (int)Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = tempAmount * 10;
            itemInfo.text = "HP MAX +" + tempAmount + "\nCost: " + itemValue;
            upgradeAmount = tempAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.HealthFree)
        {
            int tempAmount = (int)Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = 0;
            itemInfo.text = "HP MAX +" + tempAmount;
            upgradeAmount = tempAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.Speed)
        {
            int tempAmount = (int)Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = tempAmount * 10;
            itemInfo.text = "BULLET SPD +" + tempAmount + "\nCost: " + itemValue;
            upgradeAmount = tempAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.SpeedFree)
        {
            int tempAmount = (int)Random.Range(currentFloor * 2, currentFloor * 4);
            itemValue = 0;
            itemInfo.text = "BULLET SPD +" + tempAmount;
            upgradeAmount = tempAmount;
        }

        //Assigning the type and value of the upgrade to the Upgrade class so that it can be passed
        upgrade.amount = upgradeAmount;
    }

    /// <summary>
    /// Adds upgradeAmount to the matching player stat. PlayerScript.DiscardItem subtracts the same
    /// amount, so the two must stay symmetric.
    /// </summary>
    public void ApplyUpgrades() //Destroy Item on touch and add stats after pick up
    {
        if (upgradeType == Upgrade.UpgradeType.Damage || upgradeType == Upgrade.UpgradeType.DamageFree)
        {

            playerScript.bulletDamage += upgradeAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.Health || upgradeType == Upgrade.UpgradeType.HealthFree)
        {
            playerScript.MaxPlayerHealth += upgradeAmount;
        }

        if (upgradeType == Upgrade.UpgradeType.Speed || upgradeType == Upgrade.UpgradeType.SpeedFree)
        {
            playerScript.bulletSpeed += upgradeAmount;
        }
    }

    public void Update()
    {
        compareItemValue = itemValue;

        if (GetComponent<Collider2D>().IsTouching(playerCollider))
        {
            isPlayerTouching = true;
        }
        else
        {
            isPlayerTouching = false;
        }

        // The purchase needs contact, an E press and enough coins. Coins are checked before space,
        // so a full inventory only logs a message.
        if (isPlayerTouching && Input.GetKeyDown(KeyCode.E) && playerScript.coinAmount >= compareItemValue)
        {
            // Sets isOpenSlot, which is read on the next line; this call must come first.
            playerScript.InventorySpaceCheck();

          if(playerScript.isOpenSlot)
            {
                playerScript.coinAmount -= compareItemValue;
                // Stores the item before the stats are applied. The slot is found by PickupItem,
                // while the open-space check was done by InventorySpaceCheck.
                playerScript.PickupItem(upgrade);

                ApplyUpgrades();

                Debug.Log("The player has picked up a +" + upgradeAmount + " " + upgradeType + " Upgrade"); //Logging what upgrade the player has picked up to the console as this stage.

                Destroy(gameObject);
            }
          else
            {
                Debug.Log("The player's inventory is full!");
            }
        }

    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            playerObject.GetComponent<PlayerScript>().isInteractableItem = true;
        }
    }

    //Set isInteractable to false on the player's exit collision
    public void OnCollisionExit2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            playerObject.GetComponent<PlayerScript>().isInteractableItem = false;
        }
    }
}
