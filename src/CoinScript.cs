/*
 * Moves a coin toward the player each frame and, when the player's collider is found at the coin's
 * spot, credits CoinValue through PlayerScript.CoinGain and removes the coin.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public float CoinValue;

    public LayerMask whatIsSolid;

    public GameObject playerObject;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.Find("Player Mask");
    }

    // Update is called once per frame
    void Update()
    {
        // A zero-length ray only finds a collider on the whatIsSolid layers that overlaps the
        // coin's own position.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, transform.right, 0, whatIsSolid);
        if (hitInfo.collider != null)
        {
            if (hitInfo.collider.CompareTag("Player"))
            {
                Debug.Log("Coin Picked Up");
                hitInfo.collider.GetComponent<PlayerScript>().CoinGain(CoinValue);
                Destroy();

            }

        }
        // Each frame the coin covers 2% of the gap, so from 10 units away it is 9.8 away after one
        // frame.
        transform.position = Vector2.Lerp(transform.position, playerObject.transform.position, 0.02f);
    }

    private void Destroy()
    {
        Destroy(gameObject);
    }
}
