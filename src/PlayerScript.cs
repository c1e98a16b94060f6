/*
 * Keeps the player's state across scene loads: WASD movement, health, coins, three upgrade slots
 * and the bullet stats that upgrades change. FixedUpdate sets velocity while keys are held, and
 * Update zeroes it on release, handles slot discards, clamps health and raises the end-of-game
 * state. Other components write isInteractableShop and isInteractableItem and read bulletDamage
 * and bulletSpeed. When buying an upgrade they call InventorySpaceCheck before PickupItem.
 */
using UnityEngine.UI;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public Rigidbody2D PlayerRigidbody;

    public Vector2 PlayerPositionV2;

    //Velocity of the Player.
    public float PlayerVelocityX;
    public float PlayerVelocityY;

    //Player's HP
    public float PlayerHealth;
    
    //Is the player on interactable distance of objects such as shop keeper? Item?
    public bool isInteractable;
    public bool isInteractableShop;
    public bool isInteractableItem;

    public TextMesh eText;
    public TextMesh eText2;

    //How many coins the player holds. This stat is used to buy upgrades.
    public float coinAmount;

    //Upgrade slots that are unlocked if player has leftover space in inventory.
    public bool isOpenSlot;

    //Array declaration of equipped player upgrades, represent how many slots they player has.
    public Upgrade[] inventoryArray = new Upgrade[3];

    public void Awake()
    {
        // Keeping this object between scenes is what carries coins, floor and upgrades over.
        // Scripts in each scene look it up by the name "Player Mask".
        DontDestroyOnLoad(gameObject);
        // An unset floor (0) starts at 1. UpgradeItemScript scales upgrade amounts by this value.
        if(currentFloor == 0)
        {
            currentFloor = 1;
        }

        movementEnabled = true;
    }

    //UI Displaying the Player Stats
    public Text upgradeStats;

    public string slot0Stats;
    public string slot1Stats;
    public string slot2Stats;
    public string slot3Stats;
    public string slot4Stats;
    public string slot5Stats;

    public int slot0Type;
    public int slot0Amount;

    //How fast the player moves
    public float MaxPlayerHealth;
    public float PlayerMoveSpeed;
    public int bulletDamage;
    public int bulletSpeed;

    public int currentFloor;

    public Camera MainView;
    public Camera MiniMapView;

    public CameraShakeScript camShakeScript;

    public bool gameEnd;
    public bool movementEnabled;
    public TextMesh gameEndText;

    public void Start()
    {
        PlayerRigidbody = GetComponent<Rigidbody2D>();

        PlayerHealth = MaxPlayerHealth;

        inventoryArray[0] = null;
        inventoryArray[1] = null;
        inventoryArray[2] = null;

        Debug.Log("///////////////////");
        Debug.Log(inventoryArray[0]);
        Debug.Log(inventoryArray[1]);
        Debug.Log(inventoryArray[2]);

        // These are base stats before upgrades: ApplyUpgrades in UpgradeItemScript adds to them
        // and DiscardItem subtracts. For example, 1 damage plus a +4 upgrade gives 5, and
        // discarding it returns 1.
        bulletDamage = 1;
        bulletSpeed = 20;
        camShakeScript = GameObject.Find("Main Camera").GetComponent<CameraShakeScript>();
    }

    public void FixedUpdate()
    {
        PlayerVelocityX = PlayerRigidbody.velocity.x;
        PlayerVelocityY = PlayerRigidbody.velocity.y;

        // This flag is cleared once health reaches zero, which freezes input-driven movement.
        if (movementEnabled)
        {
            // When opposing keys are held together the later call wins, so W+S moves down and D+A
            // moves left.
            if (Input.GetKey(KeyCode.W))
            {
                moveUp();
            }

            if (Input.GetKey(KeyCode.S))
            {
                moveDown();
            }

            if (Input.GetKey(KeyCode.D))
            {
                moveRight();
            }

            if (Input.GetKey(KeyCode.A))
            {
                moveLeft();
            }
        }
    }

    public void Update()
    {
        // Releasing a key zeroes only its own axis, so letting go of W while D is held keeps the
        // horizontal motion.
        if (Input.GetKeyUp(KeyCode.W))
        {
            PlayerRigidbody.velocity = new Vector2(PlayerRigidbody.velocity.x, 0f);
        }

        if (Input.GetKeyUp(KeyCode.S))
        {
            PlayerRigidbody.velocity = new Vector2(PlayerRigidbody.velocity.x, 0f);
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            PlayerRigidbody.velocity = new Vector2(0f, PlayerRigidbody.velocity.y);
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            PlayerRigidbody.velocity = new Vector2(0f, PlayerRigidbody.velocity.y);
        }

        // With no movement key held, the body stops at once instead of coasting.
        if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
        {
            PlayerRigidbody.velocity = new Vector2(0f, 0f);
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            DebugInventory();
        }

        //Setting appropriate stat and type on the array
        if (inventoryArray[0] != null)
        {
            // Only slot 0 is mirrored into these fields, and they keep their last values after the
            // slot is emptied.
            slot0Amount = inventoryArray[0].amount;
            slot0Type = (int)inventoryArray[0].type;
        }

        // Keys 1 to 3 discard slots 0 to 2, the same as the UI discard buttons.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            DiscardItem(0);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            DiscardItem(1);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            DiscardItem(2);
        }

        // This also catches a discarded health upgrade: at max 106 and health 106, discarding a +6
        // drops the max to 100 and this clamps health to 100. RestoreHealth can overshoot the max
        // until this runs.
        if (PlayerHealth > MaxPlayerHealth)
        {
            PlayerHealth = MaxPlayerHealth;
        }

        // isInteractable, shown by eText2, follows only the shopkeeper range. eText shows while
        // touching an upgrade item.
        if (isInteractableShop)
        {
            isInteractable = true;
        }
        else
        {
            isInteractable = false;
        }
        eText.GetComponent<Renderer>().enabled = isInteractableItem;
        eText2.GetComponent<Renderer>().enabled = isInteractable;

        // The end state is set every frame while health is at or below 0, and nothing here resets
        // it.
        if(PlayerHealth <= 0)
        {
            gameEnd = true;
            movementEnabled = false;
            gameEndText.GetComponent<Renderer>().enabled = true;
        }
    }

    //Public function to reduce player HP
    public void TakeDamage(float damage)
    {
        PlayerHealth -= damage;
    }

    public void CoinGain(float value)
    {
        coinAmount += value;
    }

    //Check if player has space for upgrade pickup
    public void InventorySpaceCheck()
    {
        // Only lengths 3, 4 and 5 are checked, and for any other length isOpenSlot keeps its
        // previous value. The result is true when at least one slot is empty.
        if (inventoryArray.Length == 3)
        {
            if(inventoryArray[0] == null || inventoryArray[1] == null || inventoryArray[2] == null)
            {
                isOpenSlot = true;
            }
            else
            {
                isOpenSlot = false;
            }
        }

        if (inventoryArray.Length == 4)
        {
            if (inventoryArray[0] == null || inventoryArray[1] == null || inventoryArray[2] == null || inventoryArray[3] == null)
            {
                isOpenSlot = true;
            }
            else
            {
                isOpenSlot = false;
            }
        }

        if (inventoryArray.Length == 5)
        {
            if (inventoryArray[0] == null || inventoryArray[1] == null || inventoryArray[2] == null || inventoryArray[3] == null || inventoryArray[4] == null)
            {
                isOpenSlot = true;
            }
            else
            {
                isOpenSlot = false;
            }
        }
    }

    //Add pickup to array
    public void PickupItem(Upgrade upgrade)
    {
        //Iterating through the array and checking which spot is empty
        for (int i = 0; i < inventoryArray.Length; i++)
        {
            // The upgrade goes into the first empty slot. With every slot full nothing is stored,
            // so callers check isOpenSlot first.
            if (inventoryArray[i] == null)
            {
                inventoryArray[i] = upgrade;
                break;
            }
        }
    }

    public void DebugInventory()
    {
        Debug.Log("///////////////////");
        Debug.Log(inventoryArray[0]);
        Debug.Log(inventoryArray[1]);
        Debug.Log(inventoryArray[2]);
    }

    public void PickupExpansion()
    {

    }

    public void DiscardItem(int slot)
    {
        // An empty slot is ignored. Each branch undoes the stat that ApplyUpgrades added for that
        // type, then empties the slot.
        if (inventoryArray[slot] != null)
        {
            if (inventoryArray[slot].type == Upgrade.UpgradeType.Damage || inventoryArray[slot].type == Upgrade.UpgradeType.DamageFree)
            {
                bulletDamage -= inventoryArray[slot].amount;
                inventoryArray[slot] = null;
            }

            else if (inventoryArray[slot].type == Upgrade.UpgradeType.Health || inventoryArray[slot].type == Upgrade.UpgradeType.HealthFree)
            {
                MaxPlayerHealth -= inventoryArray[slot].amount;
                inventoryArray[slot] = null;
            }

            else if (inventoryArray[slot].type == Upgrade.UpgradeType.Speed || inventoryArray[slot].type == Upgrade.UpgradeType.SpeedFree)
            {
                bulletSpeed -= inventoryArray[slot].amount;
                inventoryArray[slot] = null;
            }
        }
    }


    public void RestoreHealth(float amount)
    {
        PlayerHealth += amount;
    }

    public void UpgradeDisplayText()
    {
        
    }

    public void moveRight()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step. With PlayerMoveSpeed 5 and the
        // default 0.02 s step, the speed is 100 × 5 × 0.02 = 10 units per second.
        PlayerRigidbody.velocity = new Vector2(100f * PlayerMoveSpeed * Time.deltaTime, PlayerRigidbody.velocity.y);

    }
    public void moveLeft()
    {
        PlayerRigidbody.velocity = new Vector2(-100f * PlayerMoveSpeed * Time.deltaTime, PlayerRigidbody.velocity.y);
    }

    public void moveUp()
    {
        PlayerRigidbody.velocity = new Vector2(PlayerRigidbody.velocity.x, 100f * PlayerMoveSpeed * Time.deltaTime);
    }

    public void moveDown()
    {
        PlayerRigidbody.velocity = new Vector2(PlayerRigidbody.velocity.x, -100f * PlayerMoveSpeed * Time.deltaTime);
    }

}
