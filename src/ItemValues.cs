using UnityEngine;

public class ItemValues : MonoBehaviour
{
    public string upgradeType;
    /// <summary>
    /// ItemValues only holds data for other scripts to read.
    /// </summary>
    public int upgradeAmount; //amount of the value that is increased.
}
