/*
 * Bridges in-app purchases and ad rewards between Unity and the Android activity, and credits the
 * results to the saved coin and point balances. Awake keeps one persistent instance and asks the
 * activity to start billing, and callBilling forwards a goods index to the activity. A purchased
 * SKU string arrives in onPurcaseSuccess, which finds its index in the parallel GOODS_ID,
 * GOODS_PRICE and COINS_ADD tables and credits it through _doAddCoins. Indexes 0–5 are coin packs
 * and 6–11 are point packs, so the three tables must keep the same length and order.
 */
using UnityEngine;

public class BillingManager : MonoBehaviour {

	public static BillingManager instance;

	public const int GOODS_COUNT = 12;
	public static string[] GOODS_ID = {
		"football_gold_1",
		"football_gold_2",
		"football_gold_3",
		"football_gold_4",
		"football_gold_5",
		"football_gold_6",
		"football_points_1",
		"football_points_2",
		"football_points_3",
		"football_points_4",
		"football_points_5",
		"football_points_6"
	};
	public static float[] GOODS_PRICE = {
		1.99f,
		4.99f,
		9.99f,
		19.99f,
		49.99f,
		99.99f,
		1.99f,
		4.99f,
		9.99f,
		19.99f,
		49.99f,
		99.99f
	};
	/// <summary>
	/// Amount credited per index: index 2 adds 6000 coins, and index 8 adds 60 points.
	/// </summary>
	public static int[] COINS_ADD = {
		1000,
		2600,
		6000,
		13000,
		34000,
		70000,
		10,
		26,
		60,
		130,
		340,
		700
	};

	/// <summary>
	/// Only UnityAdsReady sets this, and nothing in this class clears it.
	/// </summary>
	public static bool isUnityAdsReady = false;

	public string goolStr1;
	public string goolStr2;
	public string goolStr3;
	public string goolStr4;
	public string goolStr0;
	public string goolStr5;

	void Awake()
	{
		// A later copy, such as one in a reloaded scene, destroys its whole GameObject so that the
		// first instance stays in charge.
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			// Renames the object to "BillingManager" so that it can be found by that fixed name.
			gameObject.name = GetType().ToString();
			DontDestroyOnLoad(this);
			this.createBilling();
		}
	}

	void OnDestroy()
	{
		// Only the live instance clears the static field, so destroying a duplicate does not drop
		// the real one.
		if (this == instance)
		{
			instance = null;
		}
	}

	public void createBilling()
	{
		// If no activity is cached (ShouldUpdateInteractAcitivity has not run yet, or not on
		// Android), the call is skipped without a log; closeBilling and callBilling behave the
		// same way.
		if (AndroidUnityInteract.currentActivity != null) 
		{
			AndroidUnityInteract.currentActivity.Call ("internalStartBilling");
		}
	}

	public void closeBilling()
	{
		if (AndroidUnityInteract.currentActivity != null) 
		{
			AndroidUnityInteract.currentActivity.Call ("internalEndBilling");
		}
	}

	public void callBilling(int id)
	{
		Debug.Log ("callBillllllll");
		// Rejects any index outside 0–11 before it is passed to Java.
		if (id < 0 || id >= GOODS_ID.Length)
		{
			Debug.LogError("callBilling error: wrong id");
			return;
		}
		if (AndroidUnityInteract.currentActivity != null)
		{
			// Passes the index, not the SKU. The result comes back later as an SKU through
			// onPurcaseSuccess.
			AndroidUnityInteract.currentActivity.Call ("MyTestPur",id);
		}
	}

	public void onPurcaseSuccess(string purchaseSku)
	{
		// Exact string match against each SKU. An unknown SKU falls through to the error log and
		// credits nothing.
		for(int i = 0; i < GOODS_ID.Length; ++i)
		{
			if (purchaseSku.Equals(GOODS_ID[i]))
			{
				this._doAddCoins(i);
				// For example, "football_points_3" matches i = 8, which credits 60 points and is
				// reported as a points charge.
				if (i < 6)
				{
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.charge_coins, COINS_ADD[i]);
				}
				else
				{
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.charge_points, COINS_ADD[i]);
				}
				return;
			}
		}
		Debug.LogError("onPurcaseSuccess, but goods id return error");
	}

	public void _doAddCoins(int index)
	{
		if (index < 6)
		{
			GameData.SaveMySumCoins(GameData.ReadMySumCoins() + COINS_ADD[index]);
		}
		else
		{
			GameData.SaveMySumPoints(GameData.ReadMySumPoints() + COINS_ADD[index]);
		}
		// Writes the new balance to disk right away instead of waiting for the next save.
		PlayerPrefs.Save();
		UI_Manage.GetInstance().uiGameMoneyShow.UpdateCoins();
	}

	public void ShouldUpdateInteractAcitivity()
	{
		if (AndroidUnityInteract.jc == null) 
		{
			// Created once on first use and reused afterwards; the activity itself is looked up
			// again on every call.
			AndroidUnityInteract.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		}
		AndroidUnityInteract.currentActivity = AndroidUnityInteract.jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void UnityAdsReady()
	{
		isUnityAdsReady = true;
	}

	public void UnityPlayerdFinished()
	{
		// The reward depends on AndroidUnityInteract.unityAdsType: 20 coins or 1 point. Any other
		// value credits nothing but still saves and refreshes the display.
		switch(AndroidUnityInteract.unityAdsType)
		{
		case MoneyType.Golds:
			GameData.SaveMySumCoins(GameData.ReadMySumCoins() + 20);
			break;
		case MoneyType.Points:
			GameData.SaveMySumPoints(GameData.ReadMySumPoints() + 1);
			break;
		}
		
		PlayerPrefs.Save();
		UI_Manage.GetInstance().uiGameMoneyShow.UpdateCoins();
	}

	/// <summary>
	/// These setters log and store strings under fixed PlayerPrefs keys without calling
	/// PlayerPrefs.Save, so the values reach disk only at the next save.
	/// </summary>
	public void GoolSetStr0(string ggg)
	{
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr0", ggg);
	}
	public void GoolSetStr1(string ggg){
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr1", ggg);
	}
	public void GoolSetStr2(string ggg){
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr2", ggg);
	}
	public void GoolSetStr3(string ggg){
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr3", ggg);
	}
	public void GoolSetStr4(string ggg){
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr4", ggg);
	}
	public void GoolSetStr5(string ggg){
		Debug.Log (ggg);
		PlayerPrefs.SetString ("goolStr5", ggg);
	}

	public void PointStr0(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr0", ppp);
	}
	public void PointStr1(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr1", ppp);
	}
	public void PointStr2(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr2", ppp);
	}
	public void PointStr4(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr4", ppp);
	}
	public void PointStr5(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr5", ppp);
	}
	public void PointStr3(string ppp){
		Debug.Log (ppp);
		PlayerPrefs.SetString ("pointStr3", ppp);
	}
}	
