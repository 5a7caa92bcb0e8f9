// Stand-in for NGUI's UILabel (stubs/NGUI): a widget that holds the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}
