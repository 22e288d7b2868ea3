/*
 * Runs the loading screen. On wake it counts game launches and, on the first launch ever, writes
 * default values into the saved data. On start it shows the loading UI, moves a spinner near the
 * bottom-right corner and loads the scene chosen by loadingWhichScene asynchronously. Update turns
 * the spinner in 45-degree steps at a fixed interval, however fast frames come. Callers must set
 * loadingWhichScene before this scene loads.
 */
using UnityEngine;
using System.Collections;

public class GameLoadingControl : MonoBehaviour
{
	/// <summary>
	/// Being static, this flag survives scene loads, so the launch counter rises once per process
	/// and not once per loading screen.
	/// </summary>
	public static bool FirstStartGameForMoreGame = true;

    public static LoadGameScene loadingWhichScene;//load up scene or playing scene

	public GameObject LoadingSpiraling;
	public Camera LoadingRenderCamera;

	private AsyncOperation async;
	private float currentTime = 0.0f;
	private float spiraling45AngleTime = 0.07f;

	private void Awake()
	{
		if (FirstStartGameForMoreGame)
		{
			FirstStartGameForMoreGame = false;
			GameData.SaveHasPlayedGameTimesForMoreGame (GameData.ReadHasPlayedGameTimesForMoreGame () + 1);
		}

		// The stored first-run flag is cleared before the defaults are written.
		// SaveClubModeBuyPlayerNumber is called twice below, so its stored value ends at 0.
		if(GameData.ReadIsFirstTimeStartGame())
		{
			GameData.SaveIsFirstTimeStartGame(false);

			ReadConfigure re = new ReadConfigure();
			re.ReadConfigureText();
			re.InitPlayerAddData();

			GameData.ResetFirstTimeChooseLeagueOrWorldCupTeam();
			GameData.SaveClubModePlayedSumNumber(0);
			GameData.ResetWorldCupParameter();
			GameData.SaveMySumCoins(GameData.My_Sum_Coins_Default_Value);
			GameData.SaveMySumPoints(GameData.My_Sum_Points_Default_Value);
			GameData.ResetMyBuyedCapicityCard();
			GameData.SaveClubModeBuyPlayerNumber(GameData.Club_Mode_Buy_Player_Number_Default_Value);
			GameData.ResetSettings();
			GameData.SaveTutorialCareerHasShown(false);
			GameData.SaveTutorialTeamManagementHasShown(false);
			GameData.SaveTutorialTransferHasShown(false);
			GameData.SaveTutorialStoreHasShown(false);
			GameData.SaveTutorialTranningHasShown(false);
			GameData.SaveTutorialMySquadHasShown(false);
			GameData.SaveTutorialPlayingHasShown(false);
			GameData.SaveTutorialGroupHasShown(false);
			GameData.SaveClubModeHasRefreshedPlayer(false);
			GameData.SaveClubModeBuyPlayerNumber(0);
			GameData.SaveLimitedTimeHasShown(false);
			GameData.SaveLimitedTimeHasCancel(false);
			
			GameData.SaveAwardLastLoginTime(0);
			GameData.SaveAwardHasContinuedLogin(0);
			GameData.SaveIsFirstTimeStartGameForFackingLoading(true);
			GameData.SaveIsFirstTimeStartGameForEveryDayLogin(true);
			GameData.saveHasShowRate(false);

			GameData.SaveClubModeCalculateAIAddPropertiesScores(0);
			GameData.SaveClubCurrentLoseOrDrawNumber(-1);
		}
	}

    private void Start()
    {

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL, UI_Manage_Message.UMM_Show_GameLoadingDirectly);

		// Viewport point (0.934, 0.09) lies near the bottom-right corner. Passing the spinner's
		// own z keeps its depth unchanged.
		Vector3 position = LoadingRenderCamera.ViewportToWorldPoint(new Vector3(0.934f, 0.09f, LoadingSpiraling.transform.position.z));
		LoadingSpiraling.transform.position = position;

        StartCoroutine(LoadScene());
    }

	private IEnumerator LoadScene()
	{

		// Any other value leaves async null. Yielding null waits one frame, and no scene is
		// loaded.
		switch(loadingWhichScene)
		{
		case LoadGameScene.Loading_UI:
			async = Application.LoadLevelAsync("UIScene");
			break;
		case LoadGameScene.Loading_Playing:
			async = Application.LoadLevelAsync("football");
			break;
		default:
			break;
		}

		yield return async;
	}

	private void Update ()
	{
		currentTime += Time.deltaTime;
		// Subtracting the step instead of resetting to zero keeps the leftover time: a 0.1 s frame
		// with a 0.07 s step leaves 0.03 s. Only one step is taken per frame, even after a long
		// frame.
		if (currentTime >= spiraling45AngleTime)
		{
			currentTime -= spiraling45AngleTime;
			// RotateAroundLocal takes radians, so the degrees are converted.
			LoadingSpiraling.transform.RotateAroundLocal (new Vector3 (0, 0, 1.0f), -45.0f * Mathf.Deg2Rad);
		}
	}
}
