// Stand-in for NGUI's UISprite (stubs/NGUI): a widget that shows the atlas sprite named spriteName, tinted by color; shown while enabled.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public Color color = Color.white;
}
