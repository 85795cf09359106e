// Stand-in for Unity's UI and event-system API (UnityEngine.UI, UnityEngine.EventSystems): only the
// members that the scripts in src/ call.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Scrollbar : MonoBehaviour
	{
		float barSize;

		/// <summary>Stays within 0–1.</summary>
		public float size { get { return barSize; } set { barSize = System.Math.Clamp (value, 0f, 1f); } }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
