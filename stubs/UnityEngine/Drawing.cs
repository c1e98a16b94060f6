// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// Nothing is drawn: these keep the state that the host prints.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>The camera on the object tagged "MainCamera".</summary>
        public static Camera main => Engine.All<Camera>().Find(c => c.CompareTag("MainCamera"));

        /// <summary>On an 800 × 600 screen.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / 600;
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - 400) * unit, at.y + (position.y - 300) * unit, at.z + position.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    /// <summary>Empty: only named in a field of src/.</summary>
    public class Material : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    /// <summary>Keeps the state that Play was given.</summary>
    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }
}
