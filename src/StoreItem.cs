/*
 * Writes purchased items to PlayerPrefs under keys from InteractiveManager.playerPrefsAdd and
 * saves after each one.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {

	/// <summary>
	/// Set by the latest Awake, so the most recently added StoreItem wins.
	/// </summary>
	public static StoreItem _instance;

	void Awake(){
		_instance = this;
	}

	public void BuyShieldForeverSuccess(){
		Grant("ShieldForever", 3, true);
	}

	public void BuyOpenAllMapSuccess(){
		Grant("OpenAllMap", 1, false);
	}

	public void Buy1000Success(){
		Grant("Coin", 1000, true);
	}

	public void BuyFreePointSuccess(){
		Grant("FreePoint", 1, true);
	}

	/// <summary>
	/// With add set, the value is summed onto the stored count, so two shield grants give 6;
	/// otherwise the value overwrites it.
	/// </summary>
	private void Grant(string key, int value, bool add){
		key = InteractiveManager.Instance.playerPrefsAdd(key);
		PlayerPrefs.SetInt(key, add ? PlayerPrefs.GetInt(key, 0) + value : value);
		PlayerPrefs.Save();
	}
}
