// Stand-in for Unity's engine: what is drawn and heard, kept as state only (nothing is rendered or played), and the camera.
namespace UnityEngine
{
    public class Texture : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Color color = Color.white;

        internal Material Copy() { return (Material)Clone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override void Cloned() { material = material.Copy(); }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public enum TextAnchor { UpperRight, MiddleCenter }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
        public Vector2 pixelOffset;
        public TextAnchor anchor;
        public int fontSize;

        internal override void Cloned() { material = material.Copy(); }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        // The inset is in pixels, moved by the object's position as a fraction of the screen.
        public bool HitTest(Vector3 point)
        {
            float x = transform.position.x * Screen.width + pixelInset.x;
            float y = transform.position.y * Screen.height + pixelInset.y;
            return point.x >= x && point.x <= x + pixelInset.width && point.y >= y && point.y <= y + pixelInset.height;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool playOnAwake = true;
        // Nothing is heard: the host is told which clip starts.
        public void Play() { Host.played.Add(this); }

        public void Stop() { }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    // Perspective with a 60 degree vertical field of view, looking along +z from its position; rotation is ignored.
    public class Camera : Behaviour
    {
        const float tan = 0.57735027f;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null)
                        return g.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            float k = Screen.height / 2 / (d.z * tan);
            return new Vector3(Screen.width / 2 + d.x * k, Screen.height / 2 + d.y * k, d.z);
        }

        // z is the distance ahead of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = p.z * tan / (Screen.height / 2);
            return transform.position + new Vector3((p.x - Screen.width / 2) * k, (p.y - Screen.height / 2) * k, p.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
        }
    }
}
