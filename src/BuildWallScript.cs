using UnityEngine;

public class BuildWallScript : MonoBehaviour
{
    public Renderer rend;
    public bool ShouldRender;
    public Vector3 newZ;

    // Start is called before the first frame update
    private void Start()
    {
        ShouldRender = true;
        rend = GetComponent<Renderer>();
        rend.enabled = ShouldRender;
        // Moves the wall 29 units toward the camera along z, added to its placed position.
        newZ = new Vector3(0, 0, -29);
        transform.position += newZ;
    }


}
