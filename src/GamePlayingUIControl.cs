/*
 * When the match scene starts, asks the Android side to disable a screen feature and then fades
 * out the loading UI.
 */
using UnityEngine;

public class GamePlayingUIControl : MonoBehaviour
{
	void Start ()
	{
		Debug.Log("GamePlayerUIControler");

		AndroidUnityInteract.disableFeatureScreen("RR");

		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_GameLoadingSlowly, UI_Manage_Message.UMM_NULL);

	}
}
