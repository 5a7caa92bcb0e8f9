using System;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The coin shop (IAPManager) on the billing, ads and Facebook stand-ins.</summary>
public class CoinShopTests : GameTest, IDisposable
{
	GameObject panel, confirm, yes, no, video, share;
	IAPManager.pck small;

	public CoinShopTests ()
	{
		GoogleIAB.purchasesSucceed = false;
		IAPManager.iap = false;
		Launch ();
	}

	public void Dispose ()
	{
		GoogleIAB.purchasesSucceed = false;
	}

	static UILabel Label (string name)
	{
		return new GameObject (name).AddComponent<UILabel> ();
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		return go;
	}

	IAPManager.pck Pack (string sku, int coins, float price)
	{
		// Each pack's object is a child of the panel and is clicked directly. Its labels are
		// filled in by the shop.
		return new IAPManager.pck { pack = Child (sku, panel), sku = sku, magnificents = coins, price = price, magniLabel = Label (sku + "Coins"), priceLabel = Label (sku + "Price") };
	}

	/// <summary>The shop scene as laid out in the editor, then its first frame.</summary>
	IAPManager Shop ()
	{
		panel = new GameObject ("Panel");
		confirm = new GameObject ("Confirm");
		yes = Child ("Yes", confirm);
		no = Child ("No", confirm);
		// The confirmation starts hidden. Clicking a pack swaps it in for the panel (706-708).
		confirm.SetActive (false);
		video = new GameObject ("RewardedVideo");
		share = new GameObject ("Facebook");
		small = Pack ("coins_small", 1000, 0.99f);
		IAPManager shop = Place<IAPManager> ("IAPManager", m => {
			m.status = Label ("Status");
			m.magnificents = Label ("Coins");
			m.panel = panel;
			m.confirm = confirm;
			m.confirmButton = yes;
			m.cancelButton = no;
			m.rewardedVideo = video;
			m.facebookButton = share;
			m.packs = new[] { small, Pack ("coins_big", 5000, 3.99f) };
		});
		// The first frame fills in the labels: 500 coins at the start, and each pack's coins and
		// price.
		EngineLoop.Frame (0.05f);
		return shop;
	}

	static int SavedCoins ()
	{
		// Relaunching and loading reads the saved count, so it shows what was written rather than
		// what is held in memory.
		Relaunch ();
		DataManager.Load ();
		return GameManager.AA.MagnifiCENTS;
	}

	[Fact]
	public void UnpaidPurchaseShowsAnErrorAndEscapeLeaves ()
	{
		IAPManager shop = Shop ();
		Assert.Equal ("500", shop.magnificents.text);
		Assert.Equal ("1000", small.magniLabel.text);
		Assert.Equal ("$3.99", shop.packs [1].priceLabel.text);
		Assert.True (IAPManager.iap);

		Click (small.pack);
		Assert.True (confirm.activeSelf);
		Assert.False (panel.activeSelf);

		Click (yes);
		Assert.False (confirm.activeSelf);
		Assert.True (panel.activeSelf);
		Assert.Equal ("[FF0000]Could not complete your purchase", shop.status.text);
		Assert.Equal ("500", shop.magnificents.text);

		// Escape is read during the next frame and loads the store level without saving any coins.
		Input.SetKey (KeyCode.Escape, true);
		EngineLoop.Frame (0.05f);
		Assert.Equal ("[9]Store", Application.loadedLevelName);
		Assert.Equal (500, SavedCoins ());
	}

	[Fact]
	public void PaidPurchaseAddsThePacksCoinsAgainAndAgain ()
	{
		GoogleIAB.purchasesSucceed = true;
		// On the second visit only the open shop answers the plug-in's events.
		Shop ();
		EngineLoop.Reset ();
		IAPManager shop = Shop ();
		for (int i = 0; i < 2; i++) {
			Click (small.pack);
			Click (yes);
		}
		Assert.Equal ("[00FF00]You have successfully added 1000 magnificents", shop.status.text);
		// Two paid purchases of 1000 each on top of 500 give 2500, shown and saved.
		Assert.Equal ("2500", shop.magnificents.text);
		Assert.Equal (2500, SavedCoins ());
	}

	[Fact]
	public void CancelClosesTheConfirmationWithoutBuying ()
	{
		GoogleIAB.purchasesSucceed = true;
		IAPManager shop = Shop ();
		Click (small.pack);
		Click (no);
		Assert.False (confirm.activeSelf);
		Assert.True (panel.activeSelf);
		Assert.Equal ("500", shop.magnificents.text);
	}

	[Fact]
	public void RewardedVideoAdds200ThenHidesForTheInterval ()
	{
		IAPManager shop = Shop ();
		Assert.True (video.activeSelf);
		Click (video);
		// One video adds 200 to the 500 coins, and after 0.2 s the button hides.
		Assert.Equal ("700", shop.magnificents.text);
		Assert.Equal ("[00FF00]Congrats, you have get FREE 200 magnificents.", shop.status.text);
		EngineLoop.Run (0.2f);
		Assert.False (video.activeSelf);
		Assert.Equal (700, SavedCoins ());

		Shop ();
		EngineLoop.Frame (0.05f);
		Assert.False (video.activeSelf);

		// Moving LastTimeVideo back by one interval and saving it makes the next shop show the
		// video again.
		Relaunch ();
		DataManager.Load ();
		GameManager.AA.LastTimeVideo -= shop.videoInterval;
		DataManager.Save ();
		Shop ();
		Assert.True (video.activeSelf);
	}

	[Fact]
	public void SharingAdds200AndAchievement15ThenHidesForTheInterval ()
	{
		IAPManager shop = Shop ();
		Assert.True (share.activeSelf);
		Click (share);
		Assert.Equal ("700", shop.magnificents.text);
		Assert.True (GameManager.AA.Achievements [15]);
		EngineLoop.Run (0.2f);
		Assert.False (share.activeSelf);

		// Moving LastTimeFacebook back by one interval brings the share button back on the very
		// next frame.
		GameManager.AA.LastTimeFacebook -= shop.facebookInterval;
		EngineLoop.Frame (0.05f);
		Assert.True (share.activeSelf);
		Assert.Equal (700, SavedCoins ());
		Assert.True (GameManager.AA.Achievements [15]);
	}
}
