/*
 * Sells currency packs through Google Play billing and grants free currency for a finished
 * rewarded video or a completed Facebook share. Billing support starts an inventory query for
 * every pack sku; its success sets the static iap flag and consumes each sku, and BuyItem ignores
 * clicks until then. A pack click stores its sku in currentSku and opens the confirm dialog,
 * confirm starts the purchase, and PurchaseSuccess credits the pack whose sku equals currentSku.
 * Update hides the video and share buttons until their interval has passed since the epoch
 * timestamps kept in GameManager.AA. Billing and share handlers are attached in OnEnable and
 * removed in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using UnityEngine.Advertisements;

public class IAPManager : MonoBehaviour {
	public UILabel status;
	public UILabel magnificents;
	/// <summary>
	/// Static, so once inventory has loaded it stays true across later loads of this scene.
	/// </summary>
	public static bool iap;
	public GameObject panel;
	public GameObject confirm;
	public GameObject confirmButton;
	public GameObject cancelButton;
	public GameObject facebookButton;
	public pck[] packs;
	private string pack;
	private string currentSku;
	public GameObject rewardedVideo;
	/// <summary>
	/// Set when the video starts so Update stops re-showing the button for the rest of this
	/// component's life.
	/// </summary>
	private bool adShowen;
	public int videoInterval = 86400; // 86400 / day
	public int facebookInterval = 86400;

	// Use this for initialization
	void Start () {
		FacebookAndroid.init (true);
		UIEventListener.Get (facebookButton).onClick += FacebookShare;

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		rewardedVideo.SetActive (false);
		// Polls once per second until a video is ready; HasRewardedVideo then cancels the polling.
		InvokeRepeating ("HasRewardedVideo", 0F, 1F);
		DataManager.Load ();
		magnificents.text = GameManager.AA.MagnifiCENTS + string.Empty;

		foreach (pck p in packs) {
			p.magniLabel.text = p.magnificents + string.Empty;
			p.priceLabel.text = "$" + p.price;
			UIEventListener.Get (p.pack).onClick += BuyItem;
		}

		UIEventListener.Get (confirmButton).onClick += ConfirmPurchase;
		UIEventListener.Get (cancelButton).onClick += CancelPurchase;
		UIEventListener.Get (rewardedVideo).onClick += ShowRewardedVideo;
		rewardedVideo.SetActive (false);
		
		string key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		GoogleIAB.init (key);
		ChartboostAndroid.init ("YOUR_CHARTBOOST_APP_ID" ,"YOUR_CHARTBOOST_APP_SIGNATURE", true);
		ChartboostAndroid.cacheMoreApps ("Startup");
	}

	void OnEnable () {
		GoogleIAB.billingSupportedEvent += BillingOK;
		GoogleIAB.billingNotSupportedEvent += BillingError;
		GoogleIAB.queryInventorySucceededEvent += InventorySuccess;
		GoogleIAB.queryInventoryFailedEvent += InventoryError;
		GoogleIAB.purchaseSucceededEvent += PurchaseSuccess;
		GoogleIAB.purchaseFailedEvent += PurchaseError;
		FacebookAndroid.dialogCompletedEvent += FacebookShareStatus;
	}

	void OnDisable () {
		GoogleIAB.billingSupportedEvent -= BillingOK;
		GoogleIAB.billingNotSupportedEvent -= BillingError;
		GoogleIAB.queryInventorySucceededEvent -= InventorySuccess;
		GoogleIAB.queryInventoryFailedEvent -= InventoryError;
		GoogleIAB.purchaseSucceededEvent -= PurchaseSuccess;
		GoogleIAB.purchaseFailedEvent -= PurchaseError;
		FacebookAndroid.dialogCompletedEvent -= FacebookShareStatus;
	}

	void HasRewardedVideo(){
		if (Advertisement.isReady ("rewardedVideoZone")) {
			rewardedVideo.SetActive(true);
			// With no arguments this cancels every pending Invoke on this component, which here is
			// only the polling.
			CancelInvoke ();
		}
	}

	void FacebookShare(GameObject button){
		Dictionary<string,string> shareParameters = new Dictionary<string, string>(){
			{"link","https://play.google.com/store/apps/details?id=com.awesome.agent"},
			{"name","Agent Awesome"},
			{"picture","http://www.game-studio.example/agenta/icon.png"},
			{"caption","Get it for FREE!"},
			{"description","The best Tactical Assassination game of the universe on Google Play. Take a look, you'll love it! ;)"}
		};

		FacebookAndroid.showDialog ("stream.publish", shareParameters);
	}

	void FacebookShareStatus(bool shared){
		if (shared) {
			// This timestamp keeps the share button hidden in Update for facebookInterval.
			GameManager.AA.LastTimeFacebook = DateTimeExtensions.toEpochTime (System.DateTime.Now);
			GameManager.AA.MagnifiCENTS += 200;
			magnificents.text = GameManager.AA.MagnifiCENTS + string.Empty;
			status.text = "[00FF00]Thank you for sharing, you have get FREE 200 magnificents.";
			facebookButton.SetActive (false);
			GameManager.AA.Achievements [15] = true;
			DataManager.Save ();
		} else {
			status.text = "[FF0000]Something went wrong with sharing, please try again later.";
		}
	}

	void ShowRewardedVideo(GameObject button){
		adShowen = true;
		rewardedVideo.SetActive (false);
		// Only a Finished result pays out; a skipped or failed video gives nothing, and adShowen
		// keeps the button hidden anyway.
		Advertisement.Show("rewardedVideoZone", new ShowOptions{
			pause = true,
			resultCallback = result => {
				if (result == ShowResult.Finished) {
					AddMagniVideo();
				}
			}
		});
	}

	void AddMagniVideo(){
		GameManager.AA.LastTimeVideo = DateTimeExtensions.toEpochTime (System.DateTime.Now);
		status.text = "[00FF00]Congrats, you have get FREE 200 magnificents.";
		GameManager.AA.MagnifiCENTS += 200;
		magnificents.text = GameManager.AA.MagnifiCENTS + string.Empty;
		DataManager.Save ();
	}

	void BuyItem(GameObject button){
		// Ignores clicks while a confirmation is open or before inventory has loaded.
		if (confirm.activeSelf || !iap) {
			return;
		}

		status.text = string.Empty;
		panel.SetActive (false);
		
		for (int i = 0; i < packs.Length; i++) {
			// Packs are matched by the clicked GameObject, not by position.
			if(packs[i].pack == button){
				confirm.SetActive(true);
				currentSku = packs[i].sku;
				break;
			}
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevelAsync ("[9]Store");
		}

		if (Advertisement.isReady ("rewardedVideoZone") && !adShowen)
			rewardedVideo.SetActive (true);

		// Runs after the ready check, so the cooldown wins: with LastTimeVideo 1000, interval
		// 86400 and now 50000, 87400 > 50000 hides the button.
		if (GameManager.AA.LastTimeVideo + videoInterval > DateTimeExtensions.toEpochTime (System.DateTime.Now)) {
			rewardedVideo.SetActive (false);
		}

		// Reevaluated every frame, so the share button reappears by itself once the interval has
		// passed.
		if (GameManager.AA.LastTimeFacebook + facebookInterval > DateTimeExtensions.toEpochTime (System.DateTime.Now)) {
			facebookButton.SetActive (false);
		} else {
			facebookButton.SetActive ( true );
		}
	}

	void CancelPurchase(GameObject button){
		panel.SetActive (true);
		currentSku = string.Empty;
		confirm.SetActive (false);
	}

	void ConfirmPurchase(GameObject button){
		panel.SetActive (true);
		confirm.SetActive (false);
		// The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent.
		GoogleIAB.purchaseProduct (currentSku);
		print (currentSku);
	}

	void BillingError(){
		status.text = "[FF0000]IAP Service is not supported";
	}

	void BillingOK(){
		status.text = "[FFFF00]Query inventory, please wait...";
		// Collects every pack sku in array order for a single query.
		string[] ss = new string[packs.Length];
		for (int i = 0; i < packs.Length; i++)
			ss[i] = packs[i].sku;

		GoogleIAB.queryInventory (ss);
	}

	void InventoryError(){
		status.text = "[FF0000]Could not obtain available products";
	}

	void InventorySuccess(){
		iap = true;
		status.text = string.Empty;
		for (int i = 0; i < packs.Length; i++) {
			// Consuming each sku lets consumable packs that are still owned be bought again.
			GoogleIAB.consumeProduct(packs[i].sku);
		}
	}

	void PurchaseError(string error){
		// An already-owned error is dropped without any status message.
		if (error.Contains ("Item Already Owned")) {
			return;
		}
		status.text = "[FF0000]Could not complete your purchase";
	}

	void PurchaseSuccess(){
		foreach (pck p in packs) {
			// Only the pack chosen in BuyItem is credited and consumed; currentSku is cleared
			// after crediting.
			if(p.sku == currentSku){
				status.text = "[00FF00]You have successfully added " + p.magnificents + " magnificents";
				GoogleIAB.consumeProduct(p.sku);
				GameManager.AA.MagnifiCENTS += p.magnificents;
				magnificents.text = GameManager.AA.MagnifiCENTS + string.Empty;
				currentSku = string.Empty;
				DataManager.Save();
				break;
			}
		}
	}

	/// <summary>
	/// One pack configured in the inspector: pack is the clickable object, sku identifies it to
	/// billing, and Start fills both labels from magnificents and price.
	/// </summary>
	[System.Serializable]
	public class pck{
		public GameObject pack;
		public string sku;
		public int magnificents;
		public float price;
		public UILabel magniLabel;
		public UILabel priceLabel;
	}
}
