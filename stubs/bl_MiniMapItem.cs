// Stand-in for the minimap package's map item: hides and shows its icon.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public bool IconShown { get; private set; } = true;

	public void HideItem () { IconShown = false; }
	public void ShowItem () { IconShown = true; }
}
