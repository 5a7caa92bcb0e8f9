/*
 * Loads saved data, then shows the stored coin total on this label.
 */
using UnityEngine;

public class GetPlayerCoins : MonoBehaviour
{
	private UILabel coins;

	void Start()
	{
		coins = GetComponent<UILabel>();
		DataManager.Load();
		coins.text = GameManager.AA.MagnifiCENTS.ToString();
	}
}
