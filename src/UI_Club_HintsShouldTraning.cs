/*
 * Prompt panel whose three buttons route through UI_Manage to the career screen, the store on its
 * training tab, or transfers. Update polls each button's isClick flag, clears it and then sends a
 * hide/show message pair. In TV mode a helper builds key navigation in Start and is updated each
 * frame; otherwise the helper is deactivated.
 */
using UnityEngine;

public class UI_Club_HintsShouldTraning : MonoInstance<UI_Club_HintsShouldTraning>, UIBase {
    
    public MyButton bt_Cancel ; 
    public MyButton bt_Store ;
	public MyButton bt_Transfer;
	public UI_ClubHintsShouldTraining_IJC uiClubHintsShouldTrainingIJC;

    private bool bt_Enable = true ;
    
    private void Start() {
		if(AndroidUnityInteract.IsTVModeGame)
		{
			uiClubHintsShouldTrainingIJC.CreateButtonRelative();
		}
		else
		{
			uiClubHintsShouldTrainingIJC.SetGameobjectActive(false);
		}
	}
    
    private void Update() {
        
        
        // While disabled, nothing is polled: not the TV helper, the buttons or Escape.
        if( !bt_Enable ) {
            return ;
        }
		
		if(AndroidUnityInteract.IsTVModeGame)
		{
			uiClubHintsShouldTrainingIJC.MyUpdate();
		}
        
        // Escape does the same as Cancel. The flag is cleared first so the click is handled once.
        if( bt_Cancel.isClick || Input.GetKeyDown(KeyCode.Escape)) {
            
            bt_Cancel.isClick = false ;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Club_HintsShouldTraning,UI_Manage_Message.UMM_Show_UICareer);

        }
        if( bt_Store.isClick ) {
			
            bt_Store.isClick = false ;
			// The static caller and tab fields are set before the message, so the store opens on
			// training with a return route to the career screen.
			UI_Store.whichCall = WhichUIShowStore.UI_Career;
			UI_Store.currentWindow = StoreShowWhich.Training;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Club_HintsShouldTraning,UI_Manage_Message.UMM_Show_Store);
        }
		
		if(bt_Transfer.isClick)
		{
			bt_Transfer.isClick = false;
			// Records the caller for the transfers screen before it is shown.
			UI_Transfers.whitchCallMe = WhichCallTransfer.Career;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Club_HintsShouldTraning,UI_Manage_Message.UMM_Show_Transfers);
		}
    }

    public void Show() {
        gameObject.SetActiveRecursively(true);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Sets the polling flag and the visual state of all three buttons together; DisableButtons
    /// reverses both.
    /// </summary>
    public void EnableButtons()
    {
        bt_Enable = true ;
        bt_Cancel.buttonState = ButtonState.Normal ;
        bt_Store.buttonState = ButtonState.Normal ;
		bt_Transfer.buttonState = ButtonState.Normal ;
    }

    public void DisableButtons()
    {
        bt_Enable = false ;
        bt_Cancel.buttonState = ButtonState.Disable ;
        bt_Store.buttonState = ButtonState.Disable ;
		 bt_Transfer.buttonState = ButtonState.Disable ;
    }

    public bool IsShowing()
    {
        return gameObject.active ;
    }
    
}
