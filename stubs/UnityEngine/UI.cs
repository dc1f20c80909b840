// Stand-in for Unity's UI, event and scene namespaces (not Unity itself): nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    // A touch as the host delivers it, in screen points.
    public class PointerEventData
    {
        public Vector2 position;
    }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.SocialPlatforms.Impl { }
