/*
 * On start, spawns one of four shop items at this spawner's position and rotation, each with equal
 * chance.
 */
using UnityEngine;

public class ShopSpawnerScript : MonoBehaviour
{
    public GameObject DMGUP;
    public GameObject HPUP;
    public GameObject SPDUP;
    public GameObject HEAL;

    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its maximum, so this yields 1 to 4 and every value
        // matches one branch.
        int randomSpawnedShopItem = Random.Range(1, 5);
        if (randomSpawnedShopItem == 1)
        {
            Instantiate(DMGUP, transform.position, transform.rotation);
        }

        if (randomSpawnedShopItem == 2)
        {
            Instantiate(HPUP, transform.position, transform.rotation);
        }

        if (randomSpawnedShopItem == 3)
        {
            Instantiate(SPDUP, transform.position, transform.rotation);
        }

        if (randomSpawnedShopItem == 4)
        {
            Instantiate(HEAL, transform.position, transform.rotation);
        }
    }
}
