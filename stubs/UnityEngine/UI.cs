// Stand-in for the Unity engine: the UI text and the event system.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
