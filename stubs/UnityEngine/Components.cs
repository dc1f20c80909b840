// Stand-in for Unity's renderer, sound, physics and camera parts (not Unity itself): nothing is
// drawn, heard or simulated; they hold what the scripts set and read.
namespace UnityEngine;

public class Sprite : Object { }

public class AudioClip : Object
{
    public float length;
}

public class SpriteRenderer : Behaviour
{
    public Sprite sprite;
    public Color color = Color.white;
    public int sortingOrder;
}

public class Animator : Behaviour { }

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1f;
    public bool loop;
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class Collider2D : Behaviour { }

public class PolygonCollider2D : Collider2D { }

public class EdgeCollider2D : Collider2D { }

// What the host hands to OnCollisionEnter2D.
public class Collision2D
{
    public GameObject gameObject { get; }
    public Collision2D(GameObject other) { gameObject = other; }
}

public class Camera : Behaviour { }

public static class RectTransformUtility
{
    // The UI is an overlay: a UI element's world point is its screen point.
    public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => new Vector2(worldPoint.x, worldPoint.y);
}
