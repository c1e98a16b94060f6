/*
 * Holds a material and a 3D box collider; its 3D collision callback has an empty body.
 */
using UnityEngine;

public class MiniMapCoverScript : MonoBehaviour
{
    public Material white;
    public BoxCollider box;
    public void OnCollisionEnter(Collision collision)
    {

    }
}
