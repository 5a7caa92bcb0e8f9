/*
 * Converts the final score to coins once, shows them, adds them to the total and saves.
 */
using UnityEngine;

public class ExchangeScoreCoins : MonoBehaviour 
{
	private int coinsExchanged;
	private UILabel magnificents;
	int finalScore;
	public int exchangeEveryScore = 5;
	public int ammountCoins = 1;

	void Start () 
	{
		finalScore = GameScore.score;
		magnificents = GetComponent<UILabel>();
		// Integer division truncates: a score of 23, exchanged every 5, gives 4 coins.
		coinsExchanged = Mathf.RoundToInt(finalScore/exchangeEveryScore) * ammountCoins;
		magnificents.text = coinsExchanged.ToString();
		GameManager.AA.MagnifiCENTS += coinsExchanged;
		DataManager.Save();
	}
	
}
