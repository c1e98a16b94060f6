/*
 * Hooks this button's click to load the "Style A Start" scene in place of all open scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButtonScript : MonoBehaviour
{
    public Button self;

    public void Start()
    {
        self.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        SceneManager.LoadScene("Style A Start", LoadSceneMode.Single);
    }
}
