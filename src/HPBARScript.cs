using UnityEngine;

public class HPBARScript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across floor loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
