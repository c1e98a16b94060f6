/*
 * Handles the floor exit: when the player stands in this trigger and presses E, it keeps the
 * player object alive, fades to black, raises PlayerScript.currentFloor, and loads the next level
 * scene. That floor number is what EnemyScript and HpPickupScript read to scale health and heals.
 * Once gameEnd is set, E instead removes the named scene objects, player included.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevelScript : MonoBehaviour
{
    public bool isPlayerTouching;

    public Collider2D thisCollider;
    public Collider2D playerCollider;

    public GameObject playerObject;

    public GameObject UICanvas;

    public PlayerScript playerScript;

    public Animator fadeAnimator;

    public GameObject fadeTransition;

    public bool canLoad;

    public bool isLoading;


    // Start is called before the first frame update
    void Start()
    {

        playerObject = GameObject.Find("Player Mask");
        UICanvas = GameObject.Find("UI Canvas");

        playerCollider = playerObject.GetComponent<Collider2D>();
        playerScript = playerObject.GetComponent<PlayerScript>();
        thisCollider = GetComponent<Collider2D>();

        fadeTransition = GameObject.Find("Fade Transition");
        fadeAnimator = fadeTransition.GetComponent<Animator>();

        canLoad = false;
    }

    // Update is called once per frame
    void Update()
    {
        // IsTouching reports contact between the two colliders as of the last physics update.
        if (thisCollider.IsTouching(playerCollider))
        {
            isPlayerTouching = true;
        }
        else
        {
            isPlayerTouching = false;
        }

        if (isPlayerTouching && !isLoading && Input.GetKeyDown(KeyCode.E))
        {
            // Keeping the player across the single-mode load is what carries currentFloor, coins
            // and health into the next scene.
            DontDestroyOnLoad(playerObject);
            // Only the first press starts the load, so the floor goes up by one.
            isLoading = true;
            // The coroutine is started by name, so the string must match LoadNext exactly.
            StartCoroutine("LoadNext");
            
        }

        // This check does not look at isPlayerTouching, so E ends the game from anywhere once
        // gameEnd is true.
        if(playerScript.gameEnd == true && Input.GetKeyDown(KeyCode.E))
        {
            DontDestroyOnLoad(playerObject);
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("UI Canvas"));
            Destroy(GameObject.Find("Cube"));
            Destroy(GameObject.Find("Cube (1)"));
            Destroy(GameObject.Find("Cube (2)"));
            Destroy(GameObject.Find("Cube (3)"));
            Destroy(GameObject.Find("Cube (4)"));
            Destroy(GameObject.Find("Cube (5)"));
            Destroy(GameObject.Find("Cube (6)"));
            Destroy(GameObject.Find("Cube (7)"));
            Destroy(GameObject.Find("Cube (8)"));
            Destroy(GameObject.Find("MiniMapCam"));
            Destroy(GameObject.Find("EventSystem"));
            Destroy(GameObject.Find("Player Mask"));
        }
    }

    IEnumerator LoadNext()
    {

        fadeAnimator.Play("BlackFadeOUT");
        yield return new WaitForSeconds(1.0f);
        // The floor rises only after the one-second fade, right before the load, so enemies in the
        // new scene read the higher value.
        playerScript.currentFloor = playerScript.currentFloor + 1;



        canLoad = true;

        if (canLoad == true)
        {
            // Single mode closes all current scenes; only objects kept with DontDestroyOnLoad
            // survive.
            SceneManager.LoadScene("Style A Next", LoadSceneMode.Single);
            Debug.Log("Generating Next Level STYLE: A");

        }
    }

}
