/*
 * Connects the Unity game to its Android host activity through JNI. Awake keeps the first
 * component as a persistent singleton, fetches the host activity into static fields, and caches
 * whether the host runs in TV mode. The static helpers then call named Java methods on that
 * activity. Each helper returns early or gives a fixed fallback value when debug mode is on or no
 * activity was obtained.
 */
using UnityEngine;
using LitJson;

public class AndroidUnityInteract : MonoBehaviour {

	private static AndroidUnityInteract instance;
	public static AndroidJavaClass   jc; 
	public static AndroidJavaObject  currentActivity;

    public static bool IsTVModeGame = false;

	public static float FAKE_LOADING_TIME             = 5.0f; 
	public static float launchWaitTime =  0;
	public static bool  isWaittingLaunch               = true;
	public static bool isDebugMode                     = false;                   //===debug mode===
	private static int[] paraArray                    = new int[2];
	public static MoneyType unityAdsType              = MoneyType.Golds;

	private void Init(){
		// Init runs before the duplicate check, so every instance, even one about to be destroyed,
		// refreshes the shared static jc and currentActivity.
		jc             = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	void Awake () {
		Init();
		if(instance != null)
		{		
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(this);
		}

        // This runs after Init so the host can be queried; CanShowAdsVersion later reads the
        // cached value.
        IsTVModeGame = GetIsTvMode(); 

	}

	/// <summary>
	/// The instance is cleared only when the singleton itself dies, so destroying a duplicate
	/// leaves the registered instance in place.
	/// </summary>
	void OnDestroy(){
		if (this == instance)
		{
			instance = null;
		}
	}

	/// <summary>
	/// The host reports milliseconds, which are scaled to seconds, so 2500 becomes 2.5; debug mode
	/// gives 0 and a missing activity gives 100.
	/// </summary>
	public static float GetCurrentRunTime(){
		//Adjust
		if(isDebugMode)
			return 0;
		//-----------------
		if(currentActivity!=null)
			return currentActivity.Call<float>("internalGetLeftTime")/1000.0f;	
		return 100;
	}

	public static void disableFakeLoading(){
		//Adjust
		if(isDebugMode)
			return;
		//-----------------
		if(currentActivity!=null)
			currentActivity.Call("internalHideFakeLoading");	
	}

	public static bool isFakeLoadingShowing(){
		return false;
	}

    /// <summary>
    /// The two markers are checked independently, so a string such as "RRXX" triggers both host
    /// calls.
    /// </summary>
    public static void disableFeatureScreen(string markers)
    {
        if (markers.Contains("RR"))
        {
			if(currentActivity!=null)
				currentActivity.Call("ShowRRemove");   
        }
        if (markers.Contains("XX"))
        {
			if(currentActivity!=null)
				currentActivity.Call("ShowXTADS");   
        }
		
    }

	public static void showFullScreenSmall(){
	}

	public static void hideFullScreenSmall(){
	}

	public static void showFullScreenSmallExit(){
	}

	/// <summary>
	/// Debug mode returns 0 while a missing activity returns -2, which lets callers tell the two
	/// cases apart.
	/// </summary>
	public static long GetServeTime(){
		//Adjust
		if(isDebugMode)
			return 0;
		//-----------------
		if(currentActivity!=null)
			return currentActivity.Call<long>("GetServeTime");	
		return -2;
	}

	public static bool isFullScreenSmallShowing(){
		return false;
	}

    public static bool isFullScreenSmallReady()
    {
        return false;
    }

	public enum FeatureViewPosType{
		MIDDLE=0,
		LEFT,
		RIGHT,
		MIDDLE_LONG,		//长条形广告在电视上需要位置
		Bottom_Left,
	}

    public static void showFeatureView(FeatureViewPosType type){
    }
    public static void hideFeatureView(){
    }

    public static void showMoreGames(){
    }

	public static void rating(){
		//===Adjust===
		if(isDebugMode)
			return;
		//--------
		if(currentActivity!=null)
			currentActivity.Call("internalDirectToMarket");
	}
	public static void BuyPlayerSuccess(){
		//Adjust
		if(isDebugMode)
			return;
		//----------------
		if(currentActivity!=null)
			currentActivity.Call("CharacterPur");
	}

	public enum FlurryType{
		chooseClub=0, 
		season_Start, 
		leagueResult,
		chooseCountry,		
		cupResul,			
		friendly_enter,	
		friendly_start,	
		friendly_finish,	
		goal_easy,			
		goal_normal,		
		goal_hard, 		
		concede_easy,		
		concede_normal,		
		concede_hard,		
		gd_easy,			
		gd_normal,			
		gd_hard,			
		match_et,			
		match_pk,			
		match_quit,		
		match_foul,		
		buyItem_pace,		
		buyItem_shooting,	
		buyItem_passing,	
		buyItem_defending,	
		buyItem_physical,	
		buyItem_gk,		
		useItem_pace,		
		useItem_shooting,	
		useItem_passing,	
		useItem_defending,	
		useItem_physical,	
		useItem_gk,		
		player_buy,		
		player_release,	
		refresh_free,		
		refresh_pay,		
		charge_coins,		
		charge_points,
		LTO_show,
		LTO_success,
		reset_league,
		reset_cup

	}

	public static void FlurryTouched(FlurryType flurryType, int para){
	}

	public static bool GetIsTvMode(){
		//===Adjust===
		if(isDebugMode)
			return false;
		//--------

		if(currentActivity!=null)
            return currentActivity.Call<bool>("internalGetIsTvMode");	
        Debug.Log("GetIsTvMode():currentActivity==null");
		return false;
	}

	public static void  PlayUnityAds (MoneyType type) {
		// Kept for UnityPlayerdFinished, which pays the reward when the host reports the ad watched.
		unityAdsType = type;
		//Adjust
		if(isDebugMode)
			return;
		//-----------------
		if(currentActivity!=null)
			currentActivity.Call("PlayUnityAds");
	}
	
    /// <summary>
    /// This reads a flag kept by BillingManager rather than asking the host activity.
    /// </summary>
    public static bool  IsUnityAdsReady () {
		return BillingManager.isUnityAdsReady;
	}

	public static bool CanShowAdsVersion()
	{
		// Debug or TV mode rules out ads before any JNI call, and a missing activity also yields
		// false.
		if(isDebugMode || IsTVModeGame)
            return false;

		if(currentActivity!=null)
			return currentActivity.Call<bool>("CanShowAdsVersion");
		return false;
	}
}
