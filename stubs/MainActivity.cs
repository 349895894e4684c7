// Stand-in for the game's Android activity (toasts, exit, app store, redeem codes), which is not rebuilt: it prints what the phone would do and answers every purchase unpaid.
using UnityEngine;

namespace com.dalbetra.game
{
	public class MainActivity
	{
		static readonly MainActivity instance = new MainActivity();
		public static MainActivity getInstance() => instance;
		public void Message(string text) => Debug.Log("Toast: " + text);
		public void ExitGame() => Debug.Log("The game exits");
		public void purchaseProduct(string productId) => InteractiveManager.Instance.purchaseFail(productId);
		public void Exchange() => Debug.Log("No code was redeemed");
		public void SupplementPurchase() => Debug.Log("No order waits");
	}
}
