using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool levelLoaded;

    public string genStyle;

    public bool SlotN1Loaded;
    public bool SlotN2Loaded;
    public bool SlotS1Loaded;
    public bool SlotS2Loaded;
    public bool SlotE1Loaded;
    public bool SlotE2Loaded;
    public bool SlotW1Loaded;
    public bool SlotW2Loaded;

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
        if (Application.targetFrameRate != 60)
        {
            Application.targetFrameRate = 60;
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            // R reloads the whole showcase scene in single mode, which also clears every slot
            // flag.
            Application.LoadLevel("Proc Gen Showcase");
        }


    }

    private void loadSceneWithName(string sceneName)
    {
        // Additive, so each chunk scene is laid over the current one, not put in its place.
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    public void LoadChunksStyleA()
    {
        // Int Random.Range leaves out its upper bound, so (1, 4) picks one of three chunks at
        // equal odds. A slot already flagged is skipped, so calling this again does not load the
        // chunk twice.
        if (SlotN1Loaded == false)
        {
            int N1Pool = Random.Range(1, 4);

            switch(N1Pool)
            {
                case 1:
                    loadSceneWithName("PartNA");
                    SlotN1Loaded = true;
                    break;
                case 2:
                    loadSceneWithName("PartNB");
                    SlotN1Loaded = true;
                    break;
                case 3:
                    loadSceneWithName("PartNC");
                    SlotN1Loaded = true;
                    break;
            }

        }
        if (SlotS1Loaded == false)
        {
            int S1Pool = Random.Range(1, 4);
            switch (S1Pool)
            {
                case 1:
                    loadSceneWithName("PartSA");
                    SlotS1Loaded = true;
                    break;
                case 2:
                    loadSceneWithName("PartSB");
                    SlotS1Loaded = true;
                    break;
                case 3:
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
                case 1:
                    loadSceneWithName("PartEA");
                    SlotE1Loaded = true;
                    break;
                case 2:
                    loadSceneWithName("PartEB");
                    SlotE1Loaded = true;
                    break;
                case 3:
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
                case 1:
                    loadSceneWithName("PartWA");
                    SlotW1Loaded = true;
                    break;
                case 2:
                    loadSceneWithName("PartWB");
                    SlotW1Loaded = true;
                    break;
                case 3:
                    loadSceneWithName("PartWC");
                    SlotW1Loaded = true;
                    break;
            }

        }

        if (SlotN2Loaded == false)
        {
            // (1, 6) picks one of five outer chunks: three plain, one "T" and one shop, each at
            // one in five.
            int N2Pool = Random.Range(1, 6);
            switch (N2Pool)
            {
                case 1:
                    loadSceneWithName("PartNC1");
                    break;
                case 2:
                    loadSceneWithName("PartNC2");
                    break;
                case 3:
                    loadSceneWithName("PartNC3");
                    break;
                case 4:
                    loadSceneWithName("PartNT");
                    break;
                case 5:
                    loadSceneWithName("PartNShop");
                    break;

            }
            // Set after the switch, because every value the range can give loads a chunk.
            SlotN2Loaded = true;
        }
        if (SlotS2Loaded == false)
        {
            int S2Pool = Random.Range(1, 6);
            switch (S2Pool)
            {
                case 1:
                    loadSceneWithName("PartSC1");
                    break;
                case 2:
                    loadSceneWithName("PartSC2");
                    break;
                case 3:
                    loadSceneWithName("PartSC3");
                    break;
                case 4:
                    loadSceneWithName("PartST");
                    break;
                case 5:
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
                case 1:
                    loadSceneWithName("PartEC1");
                    break;
                case 2:
                    loadSceneWithName("PartEC2");
                    break;
                case 3:
                    loadSceneWithName("PartEC3");
                    break;
                case 4:
                    loadSceneWithName("PartET");
                    break;
                case 5:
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
                case 1:
                    loadSceneWithName("PartWC1");
                    break;
                case 2:
                    loadSceneWithName("PartWC2");
                    break;
                case 3:
                    loadSceneWithName("PartWC3");
                    break;
                case 4:
                    loadSceneWithName("PartWT");
                    break;
                case 5:
                    loadSceneWithName("PartWShop");
                    break;
            }
            SlotW2Loaded = true;
        }

    }

    /// <summary>
    /// Only the N1 slot is filled here. (1, 10) picks among nine chunks at equal odds.
    /// </summary>
    public void LoadChunksStyleB()
    {
        if (SlotN1Loaded == false)
        {
            int N1Pool = Random.Range(1, 10);
            switch (N1Pool)
            {
                case 1:
                    loadSceneWithName("N1A");
                    SlotN1Loaded = true;
                    break;
                case 2:
                    loadSceneWithName("N1B");
                    SlotN1Loaded = true;
                    break;
                case 3:
                    loadSceneWithName("N1C");
                    SlotN1Loaded = true;
                    break;
                case 4:
                    loadSceneWithName("N2A");
                    SlotN1Loaded = true;
                    break;
                case 5:
                    loadSceneWithName("N2B");
                    SlotN1Loaded = true;
                    break;
                case 6:
                    loadSceneWithName("N2C");
                    SlotN1Loaded = true;
                    break;
                case 7:
                    loadSceneWithName("N3A");
                    SlotN1Loaded = true;
                    break;
                case 8:
                    loadSceneWithName("N3B");
                    SlotN1Loaded = true;
                    break;
                case 9:
                    loadSceneWithName("N3C");
                    SlotN1Loaded = true;
                    break;
            }

        }
    }

}
