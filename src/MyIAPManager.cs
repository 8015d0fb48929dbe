/*
 * Lazily created singleton that acts as Unity IAP's store listener for two non-consumable
 * ad-removal products. ConnectIAP checks Play Services and calls InitializePurchasing, which
 * registers both IDs and starts UnityPurchasing.Initialize. OnInitialized then stores controller
 * and extensions and dispatches each product's localized price through MessageCenter. BuyADS and
 * BuyADSContinueAD route to BuyProductID, and the store answers either through ProcessPurchase,
 * which upgrades GameManager.player's ad type and dispatches success and log messages, or through
 * OnPurchaseFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class MyIAPManager:IStoreListener
{	
	/// <summary>
	/// 购买处理完成事件
	/// </summary>
	public event IAPPurchaseProcessingCompleteHandler PurchaseProcessingCompleteEvent;

	private static MyIAPManager instance;
	public static MyIAPManager Instance{
		get {
			if (instance == null) {
				instance = new MyIAPManager ();
			}
			return instance;
		}
	}

	#region//市场上商品的ID
	//广告去除
	private const string product_ADSContinueAD_NonConsumable="kl.adfree.continue.v1";
	private const string product_ADS_NonConsumable="kl.adfree.banner_insert.v1";
	#endregion

	#region//连接市场
	private IStoreController controller;
	private IExtensionProvider extensions;
	
	public void ConnectIAP ()
	{		
		//是否连接GooglePlay
		bool isConnect = CommonUtil.IsPlayServicesConnectSuccess ();
		if (!isConnect) {
			return;
		}
		var standardPurchasingModule = StandardPurchasingModule.Instance ();
		standardPurchasingModule.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
		var builder = ConfigurationBuilder.Instance (standardPurchasingModule);
		builder.Configure<IMicrosoftConfiguration> ().useMockBillingSystem = false;
		// Initialization is asynchronous; until OnInitialized runs, controller stays null and
		// repeated calls can start it again.
		if (controller == null) {
			InitializePurchasing ();
		}
	}
	private void InitializePurchasing ()
	{
		if (IsInitialized ()) {
			return;
		}
		//添加内购支持平台（安卓）
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		//根据填写的内购ID去绑定谷歌市场上的商品
		builder.AddProduct (product_ADSContinueAD_NonConsumable, ProductType.NonConsumable);
		builder.AddProduct (product_ADS_NonConsumable, ProductType.NonConsumable);
		//UnityPurchasing的初始化需要添加IStoreListener子类的对象作为参数
		//IStoreListener接口提供了OnInitialized等四个回调方法用作初始化的回调
		//开始初始化
		UnityPurchasing.Initialize (this, builder);
	}
	public bool IsInitialized ()
	{
		// Both fields are set together only in OnInitialized, so this stays false until the store
		// has answered.
		return controller != null && extensions != null;
	}

	/// <summary>
	/// 内购入口1
	/// </summary>
	public void BuyADS ()
	{		
		// ConnectIAP only begins initialization, so on a call made before OnInitialized has run,
		// BuyProductID below still sees IsInitialized false and returns without starting a
		// purchase.
		if (!IsInitialized ()) {
			ConnectIAP ();
		}
		BuyProductID (product_ADS_NonConsumable);
	}
	/// <summary>
	/// 内购入口3
	/// </summary>
	public void BuyADSContinueAD ()
	{
		if (!IsInitialized ()) {
			ConnectIAP ();
		}
		BuyProductID (product_ADSContinueAD_NonConsumable);
	}
	/// <summary>
	/// 内购实际执行
	/// </summary>
	/// <param name="productId">商品ID.</param>
	private void BuyProductID (string productId)
	{
		if (IsInitialized ()) {
			// An ID unknown to the store gives null, and an unavailable product is skipped; in
			// both cases no purchase starts and nothing is reported.
			Product product = controller.products.WithID (productId);
			if (product != null && product.availableToPurchase) {
				//开始购买
				controller.InitiatePurchase (product);
			} else {
			}
		} else {
		}
	}
	#endregion//----

	#region//连接成功后根据IAP的商品ID获取商品的基本信息并存储
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// The parameters shadow the fields, so the this. prefix is what stores them.
		this.controller=controller;
		this.extensions = extensions;
		//获取商品信息
		foreach (var item in controller.products.all) {
			//记录去除广告的金额
			if (item.definition.id == product_ADSContinueAD_NonConsumable) {
                Singleton<MessageCenter>.Instance.DispatchMessage((ushort)MessageType.MSG_CONNECT_IAT_SUCCESS_CONTINUEAD, item.metadata.localizedPriceString);
			}

			if (item.definition.id == product_ADS_NonConsumable) {
                Singleton<MessageCenter>.Instance.DispatchMessage((ushort)MessageType.MSG_CONNECT_IAT_SUCCESS, item.metadata.localizedPriceString);
			}
		}
	}
	#endregion//----

	#region//初始化失败的处理
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		switch (error) {
		case InitializationFailureReason.AppNotKnown:
			break;
		case InitializationFailureReason.NoProductsAvailable:
			break;
		case InitializationFailureReason.PurchasingUnavailable:			
			break;			
		}
	}
	#endregion//--

	#region//成功购买后的处理
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		//cloase ad
		WKBannerAdRequester.destroy ();

		// 如果钱包里面是去除继续广告（IAP）的商品ID
		if (string.Equals (e.purchasedProduct.definition.id, product_ADSContinueAD_NonConsumable, System.StringComparison.Ordinal)) {
			GameManager.player.m_AdType=Player.ADType.allAd;
		}
		// 如果钱包里面是去除横幅和插屏广告（IAP）的商品ID
		if (string.Equals (e.purchasedProduct.definition.id, product_ADS_NonConsumable, System.StringComparison.Ordinal)&&GameManager.player.m_AdType!=Player.ADType.allAd) {
			GameManager.player.m_AdType=Player.ADType.BannerAndITTalAD;
		}
		#region//购买成功更新UI
		// The listener receives the new ad type as its enum value cast to float.
		Singleton<MessageCenter>.Instance.DispatchMessage ((ushort)MessageType.MSG_PURCHASESUCCESS, (float)GameManager.player.m_AdType);
		#endregion//----
		//购买完成后事件
		if (PurchaseProcessingCompleteEvent!=null) {
			PurchaseProcessingCompleteEvent ();
		}
		string message = "{ "+"goodsOrderId :"+e.purchasedProduct.definition.id+", "+
						 "goodsName :"+e.purchasedProduct.metadata.localizedTitle+", "+
						 "goodsOrderId :"+e.purchasedProduct.transactionID+", "+
						 "goodsPrice :"+e.purchasedProduct.metadata.localizedPriceString+" "+
						"}";
		Singleton<MessageCenter>.Instance.DispatchMessage ((ushort)MessageType.MSG_PAYMESSAGElOG,message);
		// Complete tells Unity IAP the purchase has been delivered, so it is not sent to
		// ProcessPurchase again.
		return PurchaseProcessingResult.Complete;
	}
	#endregion//----

	#region//内购失败后的处理
	/// <summary>
	/// Only duplicate transactions and unavailable purchasing are logged; other reasons produce no
	/// output.
	/// </summary>
	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		//已经购买过的商品（软件自动判断）
		if (p == PurchaseFailureReason.DuplicateTransaction) {
			ShowLogTool.WriteInLogQueue ("重复交易");
		}
		//内购不可用
		if (p == PurchaseFailureReason.PurchasingUnavailable) {
			ShowLogTool.WriteInLogQueue ("采购不可用");
		}

	}
	#endregion//----
}
