// Stand-in for the game engine's UI and event-system components (UnityEngine.UI, UnityEngine.EventSystems):
// they hold what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : Behaviour { }
}
