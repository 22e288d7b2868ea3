/*
 * Exit confirmation dialog with two layouts, each with more-games, yes and no buttons. show
 * activates everything and then turns off the ShowingSmallExit layout, and Update polls only the
 * NotShowing layout's no and yes buttons. hide disables all buttons, deactivates the dialog,
 * re-enables the main menu buttons and hides the Android full-screen small view.
 */
using UnityEngine;
using System.Collections;

public class UI_ExitTheGame : MonoBehaviour {

    public UI_ExitGame_IJC uiExitGameIJC;
	
	private enum ShowingState
	{
		ShowingSmallExit,
		NotShowingSmallExit,
	}
    
	private ShowingState currentShowingState;
	
	public GameObject ShowingSmallExit;
	public GameObject NotShowingSmallExit;
	
	public MyButton btMoreGame_Showing;
	public MyButton btYes_Showing;
	public MyButton btNo_Showing;
	
	public MyButton btMoreGame_NotShowing;
	public MyButton btYes_NotShowing;
	public MyButton btNo_NotShowing;
	
	public GUITexture[] NotShowingSmallExitGUI;
	public GUITexture[] ShowingSmallExitGUI;
	
	// Update is called once per frame
	void Update () {
	
        HandleButtons();
	}
	
	IEnumerator EquitGame()
	{
		yield return new WaitForSeconds(0.1f);
		
		Application.Quit();
	}

	/// <summary>
	/// Sets all six buttons across both layouts to the same state.
	/// </summary>
	public void SetButtonEnable(bool enable)
	{
		if(enable)
		{
			btMoreGame_Showing.buttonState = ButtonState.Normal;
			btYes_Showing.buttonState = ButtonState.Normal; 
			btNo_Showing.buttonState = ButtonState.Normal; 
			
			btMoreGame_NotShowing.buttonState = ButtonState.Normal;
			btYes_NotShowing.buttonState = ButtonState.Normal;
			btNo_NotShowing.buttonState = ButtonState.Normal;
		}
		else 
		{
			btMoreGame_Showing.buttonState = ButtonState.Disable;
			btYes_Showing.buttonState = ButtonState.Disable; 
			btNo_Showing.buttonState = ButtonState.Disable; 
			
			btMoreGame_NotShowing.buttonState = ButtonState.Disable;
			btYes_NotShowing.buttonState = ButtonState.Disable;
			btNo_NotShowing.buttonState = ButtonState.Disable;
		}
	}
	
	public void show()
	{
		gameObject.SetActiveRecursively(true);
		ShowingSmallExit.SetActiveRecursively(false);
		SetButtonEnable(true);
	}
	
	public void hide()
	{
		// Deactivation also stops Update, so Escape is not polled while hidden.
		SetButtonEnable(false);
		gameObject.SetActiveRecursively(false);
		UI_Manage.GetInstance().uiMainMenuCreator.EnableButtons();

        AndroidUnityInteract.hideFullScreenSmall();
	}
	
	public void HandleButtons()
	{
		// Escape closes the dialog the same way as No.
		if(btNo_NotShowing.isClick || Input.GetKeyDown(KeyCode.Escape))
		{
			btNo_NotShowing.isClick = false;
			hide();
		}
		
		if(btYes_NotShowing.isClick)
		{
		     // Yes quits at once.
		     Application.Quit();
		}
	}
}
