using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive through single-mode scene loads.
        DontDestroyOnLoad(gameObject);
    }

}
