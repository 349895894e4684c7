/*
 * Bridges the game to a native Android activity object. Awake fetches that object into the static
 * _plugin. Messages, exit requests and purchase requests are forwarded through
 * AndroidJavaObject.Call. Public methods taking a string receive results back: login, purchase
 * success or failure, exchanges and supplementary order IDs. Granted purchases, exchanges and
 * supplementary orders all end in ExchangeSuccessItem, which applies the item through StoreItem.
 */
using System;
using UnityEngine;

public class InteractiveManager : MonoBehaviour {      // 游戏和原生交互平台

	public static bool isLogin = false;
	public static string buDanId = string.Empty;

	private static InteractiveManager pInstance;

	public static AndroidJavaObject _plugin;

	public static string userid = string.Empty;

	private Action<bool> _purchaseCallBack;

	// 单例模式获取类
	public static InteractiveManager Instance
	{
		// Reuses an instance found in the scene before creating a new GameObject, so this getter
		// does not return null.
		get
		{
			if (pInstance == null)
			{   // 如果单例为空，则场景上找实例
				pInstance = FindObjectOfType<InteractiveManager>();
			}

			if (pInstance == null)
			{   // 如果场景上实例为空，则创建实例
				pInstance = new GameObject("InteractiveManager").AddComponent<InteractiveManager>();
			}

			return pInstance;
		}
	}

	public void GetAndroidInstance()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.dalbetra.game.MainActivity"))
		{
			// _plugin is static and shared by every instance. Each native call below goes through
			// it.
			_plugin = jc.CallStatic<AndroidJavaObject>("getInstance");  // 获取android client端实例化
		}
	}

	void Awake()
	{
		// Keeps the object across scene loads. _plugin is fetched before the supplementary-order
		// request is scheduled 20 seconds later.
		DontDestroyOnLoad(transform.gameObject);
		GetAndroidInstance();
		Invoke("SupplementPurchase", 20);
	}

	public void Message(string unitynews)
	{
		_plugin.Call("Message", unitynews);
	}

	public void ExitGame()
	{
		_plugin.Call("ExitGame");
	}

	public void purchase(string _purchaseID, Action<bool> _callBack)
	{
		// Only one callback is held. A second purchase before a reply replaces the first, and the
		// first is then never called.
		_purchaseCallBack = _callBack;

		string _productName = string.Empty;
		var _productPrice = 6f;
		switch (_purchaseID)
		{
			case "GiftRecoder":
				_productName = "音乐礼包";
				_productPrice = 6f;
				break;
			case "shieldForever":
				_productName = "永久3护盾";
				_productPrice = 12f;
				break;
			case "openAllMap":
				_productName = "解锁所有章节";
				_productPrice = 8f;
				break;
			case "coin1000":
				_productName = "获取1000金币";
				_productPrice = 6f;
				break;
			case "FreePoint":
				_productName = "免费复活点";
				_productPrice = 6f;
				break;
		}

		purchaseItem(_purchaseID);
	}

	//处理购买
	private void purchaseItem(string strProductId)
	{
		Debug.Log(strProductId);
		Debug.Log("now is release;[ProductId]" + strProductId);
		// The result arrives later through BuySuccess or purchaseFail.
		_plugin.Call("purchaseProduct", strProductId);
	}

	public void LoginCallBack(string s)
	{
		Debug.Log("LoginSuccess");
		isLogin = true;
	}

	public void SupplementPurchase()
	{
		_plugin.Call("SupplementPurchase");
	}

	//获取补单Id
	public void BuDan(string s)
	{
		Debug.Log("supplementPurchase buDanId : " + s);
		// This only stores the ID. The item is granted when BuDan_1 runs with the stored value.
		buDanId = s;
		Debug.Log("buDanId: " + buDanId);
	}

	public void BuDan_1()
	{
		Message("开始补单");
		ExchangeSuccessItem(buDanId);
	}

	public void ShowAdFinish(string s)
	{
		Debug.Log("ShowAdFinish   +   para :  " + s);
	}

	//调用购买成功发放奖励
	public void BuySuccess(string productID)
	{
		Debug.Log("puchaseSuccess:" + productID);
		// The callback is cleared after one use, so repeated replies do not call it again.
		// ExchangeSuccessItem still runs on every BuySuccess call.
		if (_purchaseCallBack != null)
		{
			_purchaseCallBack(true);
			_purchaseCallBack = null;
		}
		ExchangeSuccessItem(productID);
	}

	//购买失败
	public void purchaseFail(string productID)
	{
		Debug.Log("puchaseFil:" + productID);
		if (_purchaseCallBack != null)
		{
			_purchaseCallBack(false);
			_purchaseCallBack = null;
		}
	}

	//兑换成功处理
	public void Exchange()
	{
		_plugin.Call("Exchange");
		Debug.Log("android call exchange");
	}

	//兑换成功
	public void ExchangeSuccess(string msg)
	{
		Message("兑换成功!");
		ExchangeSuccessItem(msg);
	}

	private void ExchangeSuccessItem(string _purchaseID)
	{
		// IDs matching no case grant nothing.
		switch (_purchaseID)
		{
			case "GiftRecoder":
				//启用音乐播放器
				break;
			case "shieldForever":
				//永久护盾+3
				StoreItem._instance.BuyShieldForeverSuccess();
				break;
			case "openAllMap":
				//解锁全部
				StoreItem._instance.BuyOpenAllMapSuccess();
				break;
			case "coin1000":
				//1000金币
				StoreItem._instance.Buy1000Success();
				break;
			case "FreePoint":
				//免费复活点
				StoreItem._instance.BuyFreePointSuccess();
				break;
		}
	}

	//检查订单
	public void CheckPay()
	{

	}

	//关闭程序
	public void Exit()
	{
		_plugin.Call("ExitGame");
		Debug.Log("android call ExitGame");
	}

	public string playerPrefsAdd(string playerPrefsKey)
	{
		// For example, key "Coins" with userid "42" gives "Coins_42", so saved values are kept
		// separate per user.
		return playerPrefsKey + "_" + userid;
	}
}
