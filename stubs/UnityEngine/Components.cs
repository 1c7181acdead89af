// Stand-in for the Unity engine, not Unity's code: the orthographic camera, 2D colliders and the plain
// components. Nothing is drawn: sprites are blank placeholders with a name.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The fixed screen that pixels refer to.
        public const float screenWidth = 800, screenHeight = 600;
        public float orthographicSize = 5f;

        public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float height => orthographicSize * 2;
        float width => height * screenWidth / screenHeight;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / width + 0.5f, (p.y - c.y) / height + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * width, c.y + (v.y - 0.5f) * height, c.z + v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / screenWidth, s.y / screenHeight, s.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * screenWidth, v.y * screenHeight, v.z);
        }
    }

    // A circle of the given radius, or a box where a size is given. Scale does not change it.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
        public Vector2 size;

        internal bool Overlaps(Collider2D other)
        {
            if (size.sqrMagnitude > 0 && other.size.sqrMagnitude > 0)
            {
                var d = transform.position - other.transform.position;
                return System.Math.Abs(d.x) < (size.x + other.size.x) / 2 && System.Math.Abs(d.y) < (size.y + other.size.y) / 2;
            }
            if (size.sqrMagnitude > 0) return other.Overlaps(this);
            var centre = transform.position;
            if (other.size.sqrMagnitude == 0) return Vector2.Distance(centre, other.transform.position) < radius + other.radius;
            var box = other.transform.position;
            var nearest = new Vector2(Mathf.Clamp(centre.x, box.x - other.size.x / 2, box.x + other.size.x / 2),
                Mathf.Clamp(centre.y, box.y - other.size.y / 2, box.y + other.size.y / 2));
            return Vector2.Distance(centre, nearest) < radius;
        }
    }

    public class Rigidbody2D : Component { }

    public class Canvas : Behaviour { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        // A burst is only drawn; there is nothing to draw here.
        public void Play() { }
    }
}
