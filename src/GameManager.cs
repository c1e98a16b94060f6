/*
 * Builds a level by rolling random chunk scenes for slots around the start and loading each one
 * additively, with genStyle choosing the pool. It also keeps the frame rate at 60 and reloads a
 * showcase scene on R. Each slot's Loaded flag stops that slot from being filled twice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool levelLoaded;

    /// <summary>
    /// Must equal "Style A" or "Style B" exactly; any other value loads no chunks.
    /// </summary>
    public string genStyle;

    /// <summary>
    /// These start false unless set in the Inspector; one set true beforehand leaves that slot
    /// empty.
    /// </summary>
    public bool SlotN1Loaded;
    public bool SlotN2Loaded;
    public bool SlotS1Loaded;
    public bool SlotS2Loaded;
    public bool SlotE1Loaded;
    public bool SlotE2Loaded;
    public bool SlotW1Loaded;
    public bool SlotW2Loaded;

    /// <summary>
    /// These name the integer roll results 1 to 9 used as switch cases below.
    /// </summary>
    public const int PARTA = 1;
    public const int PARTB = 2;
    public const int PARTC = 3;
    public const int PARTD = 4;
    public const int PARTE = 5;
    public const int PARTF = 6;
    public const int PARTG = 7;
    public const int PARTH = 8;
    public const int PARTI = 9;

    public void Awake()
    {
        // vSync is off, as the target frame rate is ignored with it on. Update sets 60 again if
        // anything changes it.
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 0;
    }

    public void Start()
    {
        if (genStyle == "Style A")
        {
            LoadChunksStyleA();
        }
        if (genStyle == "Style B")
        {
            LoadChunksStyleB();
        }

    }


    void Update()
    {
        // Checked every frame so anything that changes the target frame rate is put back to 60 on
        // the next frame.
        if (Application.targetFrameRate != 60)
        {
            Application.targetFrameRate = 60;
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Loads the named scene in place of all open scenes.
            Application.LoadLevel("Proc Gen Showcase");
        }


    }

    private void loadSceneWithName(string sceneName)
    {
        // Additive mode adds the chunk next to the scenes already open instead of replacing them;
        // the load finishes on the next frame, not in this call.
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    public void LoadChunksStyleA()
    {
        if (SlotN1Loaded == false)
        {
            // Integer Range leaves out its upper bound, so this rolls 1 to 3 and every roll
            // matches a case.
            int N1Pool = Random.Range(1, 4);

            switch(N1Pool)
            {
                case PARTA:
                    loadSceneWithName("PartNA");
                    // The flag is set inside each case, so only a matched roll marks the slot
                    // filled.
                    SlotN1Loaded = true;
                    break;
                case PARTB:
                    loadSceneWithName("PartNB");
                    SlotN1Loaded = true;
                    break;
                case PARTC:
                    loadSceneWithName("PartNC");
                    SlotN1Loaded = true;
                    break;
            }

        }
        // South, east and west repeat the same 1 to 3 roll over their own three chunks, in that
        // order after north.
        if (SlotS1Loaded == false)
        {
            int S1Pool = Random.Range(1, 4);
            switch (S1Pool)
            {
                case PARTA:
                    loadSceneWithName("PartSA");
                    SlotS1Loaded = true;
                    break;
                case PARTB:
                    loadSceneWithName("PartSB");
                    SlotS1Loaded = true;
                    break;
                case PARTC:
                    loadSceneWithName("PartSC");
                    SlotS1Loaded = true;
                    break;
            }

        }
        if (SlotE1Loaded == false)
        {
            int E1Pool = Random.Range(1, 4);
            switch (E1Pool)
            {
                case PARTA:
                    loadSceneWithName("PartEA");
                    SlotE1Loaded = true;
                    break;
                case PARTB:
                    loadSceneWithName("PartEB");
                    SlotE1Loaded = true;
                    break;
                case PARTC:
                    loadSceneWithName("PartEC");
                    SlotE1Loaded = true;
                    break;
            }

        }
        if (SlotW1Loaded == false)
        {
            int W1Pool = Random.Range(1, 4);
            switch (W1Pool)
            {
                case PARTA:
                    loadSceneWithName("PartWA");
                    SlotW1Loaded = true;
                    break;
                case PARTB:
                    loadSceneWithName("PartWB");
                    SlotW1Loaded = true;
                    break;
                case PARTC:
                    loadSceneWithName("PartWC");
                    SlotW1Loaded = true;
                    break;
            }

        }

        // The outer slots roll 1 to 5: 1 to 3 are the numbered chunks, 4 the T chunk, 5 the shop,
        // so a roll of 5 puts a shop north.
        if (SlotN2Loaded == false)
        {
            int N2Pool = Random.Range(1, 6);
            switch (N2Pool)
            {
                case PARTA:
                    loadSceneWithName("PartNC1");
                    break;
                case PARTB:
                    loadSceneWithName("PartNC2");
                    break;
                case PARTC:
                    loadSceneWithName("PartNC3");
                    break;
                case PARTD:
                    loadSceneWithName("PartNT");
                    break;
                case PARTE:
                    loadSceneWithName("PartNShop");
                    break;

            }
            // Here the flag is set after the switch, whatever the roll.
            SlotN2Loaded = true;
        }
        // South, east and west use the same 1 to 5 pool with their own scene names.
        if (SlotS2Loaded == false)
        {
            int S2Pool = Random.Range(1, 6);
            switch (S2Pool)
            {
                case PARTA:
                    loadSceneWithName("PartSC1");
                    break;
                case PARTB:
                    loadSceneWithName("PartSC2");
                    break;
                case PARTC:
                    loadSceneWithName("PartSC3");
                    break;
                case PARTD:
                    loadSceneWithName("PartST");
                    break;
                case PARTE:
                    loadSceneWithName("PartSShop");
                    break;
            }
            SlotS2Loaded = true;
        }
        if (SlotE2Loaded == false)
        {
            int E2Pool = Random.Range(1, 6);
            switch (E2Pool)
            {
                case PARTA:
                    loadSceneWithName("PartEC1");
                    break;
                case PARTB:
                    loadSceneWithName("PartEC2");
                    break;
                case PARTC:
                    loadSceneWithName("PartEC3");
                    break;
                case PARTD:
                    loadSceneWithName("PartET");
                    break;
                case PARTE:
                    loadSceneWithName("PartEShop");
                    break;
            }
            SlotE2Loaded = true;
        }
        if (SlotW2Loaded == false)
        {
            int W2Pool = Random.Range(1, 6);
            switch (W2Pool)
            {
                case PARTA:
                    loadSceneWithName("PartWC1");
                    break;
                case PARTB:
                    loadSceneWithName("PartWC2");
                    break;
                case PARTC:
                    loadSceneWithName("PartWC3");
                    break;
                case PARTD:
                    loadSceneWithName("PartWT");
                    break;
                case PARTE:
                    loadSceneWithName("PartWShop");
                    break;
            }
            SlotW2Loaded = true;
        }

    }

    /// <summary>
    /// Fills only the north slot, from nine scenes: rolls 1 to 3 give N1A to N1C, 4 to 6 give N2A
    /// to N2C, 7 to 9 give N3A to N3C, so 5 loads N2B.
    /// </summary>
    public void LoadChunksStyleB()
    {
        if (SlotN1Loaded == false)
        {
            // Range(1, 10) yields 1 to 9, one value per case.
            int N1Pool = Random.Range(1, 10);
            switch (N1Pool)
            {
                case PARTA:
                    loadSceneWithName("N1A");
                    SlotN1Loaded = true;
                    break;
                case PARTB:
                    loadSceneWithName("N1B");
                    SlotN1Loaded = true;
                    break;
                case PARTC:
                    loadSceneWithName("N1C");
                    SlotN1Loaded = true;
                    break;
                case PARTD:
                    loadSceneWithName("N2A");
                    SlotN1Loaded = true;
                    break;
                case PARTE:
                    loadSceneWithName("N2B");
                    SlotN1Loaded = true;
                    break;
                case PARTF:
                    loadSceneWithName("N2C");
                    SlotN1Loaded = true;
                    break;
                case PARTG:
                    loadSceneWithName("N3A");
                    SlotN1Loaded = true;
                    break;
                case PARTH:
                    loadSceneWithName("N3B");
                    SlotN1Loaded = true;
                    break;
                case PARTI:
                    loadSceneWithName("N3C");
                    SlotN1Loaded = true;
                    break;
            }

        }
    }

}
