using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;
using AssemblyCSharp;
using P31;

/// <summary>
/// Google Play billing listener; GoldOnClick starts the purchase of the chosen gold pack through it.
/// It lives on across scenes for the in-battle store. A paid purchase is checked by the server
/// (custom code InAppCheckGoogle), whose answer adds the gold.
/// </summary>
public class MyGoogleIABEventListener : MonoBehaviour
{
	public string publicKey = "<google-play-public-key>";

	private ServiceAPI sp;
	private CustomCodeService customCodeService;

	void Awake()
	{
		TagMgr.MyGoogleIABEventListener = this;
		DontDestroyOnLoad(gameObject);

		sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
		GoogleIAB.init(publicKey);
	}

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	/// <summary>
	/// Buys the pack GoldOnClick chose (StoreCtl.selectidx); its product id is the row's Icon name.
	/// </summary>
	public void consumeProduct()
	{
		GoogleIAB.purchaseProduct(TableMgr.shop_exchange[StoreCtl.selectidx].Icon);
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		GoogleIAB.consumeProduct(purchase.productId);

		// The server checks the purchase; CustomCodeResponseInAppCheckGoogle then adds the gold.
		JSONClass arguments = new JSONClass();
		arguments.Add("ver", Constant.Instance.APP_VERSION);
		arguments.Add("user", Constant.Instance.userName);
		arguments.Add("productId", purchase.productId);
		arguments.Add("orderId", purchase.orderId);
		arguments.Add("purchaseToken", purchase.purchaseToken);

		customCodeService = sp.BuildCustomCodeService();
		customCodeService.RunJavaCode("InAppCheckGoogle", arguments, new CustomCodeResponseInAppCheckGoogle());
	}

	/// <summary>
	/// Cancelled or failed: the wait popup GoldOnClick opened ends and no gold is added.
	/// </summary>
	void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent : " + error);
		if (Application.loadedLevelName == "GameScene") {
			DestroyObject((GameObject)TagMgr.GameUIMgr.waitPopup.Pop());
		}
		else {
			DestroyObject((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
		}
		WaitPopup.state = WaitPopup.STATE.None;
	}
}
