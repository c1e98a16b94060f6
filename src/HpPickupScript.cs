using UnityEngine;

public class HpPickupScript : MonoBehaviour
{
    /// <summary>
    /// Set in Start from the floor, so the Inspector value is overwritten.
    /// </summary>
    public int healAmount; //how much health is restored when picked up.
    public GameObject playerObject; //The player's game object, used less, but used. 
    PlayerScript playerScript; //This is kind of complicated, but it calls a class that stores the values for the player within it's source file.
    public bool isPlayerTouching;
    public Collider2D thisCollider;
    public Collider2D playerCollider;

    public int itemValue;

    public float compareItemValue;

    public float currentFloor;

    public TextMesh itemInfo;

    public bool shopItem;


    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
        playerScript = playerObject.GetComponent<PlayerScript>();
        playerCollider = playerObject.GetComponent<Collider2D>();
        thisCollider = GetComponent<Collider2D>();

        currentFloor = playerScript.currentFloor;

        // Int Random.Range leaves out the upper bound. Floor 2 heals 4 to 9, and on floor 0 both
        // bounds are 0, so the heal is 0.
        healAmount = (Random.Range((int)(currentFloor * 2), (int)(currentFloor * 5)));

        if (shopItem)
        {
            // The price is 5 to 9 times the heal, so heal 6 costs 30 to 59.
            itemValue = Random.Range(healAmount * 5, healAmount * 10);

            itemInfo.text = "HEAL +" + healAmount + "\nCOST: " + itemValue;
        }
        if (!shopItem)
        {
            itemInfo.text = "HEAL +" + healAmount;
        }

    }

    public void Update()
    {
        compareItemValue = itemValue;
        if (thisCollider.IsTouching(playerCollider))
        {
            isPlayerTouching = true;
        }
        else
        {
            isPlayerTouching = false;
        }

        // A pickup that is not for sale has itemValue 0, so it is free. The E press, the touch and
        // enough coins must all hold in the same frame.
        if (isPlayerTouching && Input.GetKeyDown(KeyCode.E) && playerScript.coinAmount >= compareItemValue)
        {
            playerScript.coinAmount -= compareItemValue;
            playerScript.RestoreHealth(healAmount); //Calls the restore health method within the player script, altering all the values correctly.
            Debug.Log("The player has picked up " + healAmount + " health"); //debug message.
            Destroy(gameObject);
        }
    }

}
