/*
 * Runs the store screen with three tabs: training list, gold and points. Show may force the Gold
 * tab and start a two-step tutorial on the first visit, builds the training list, opens a tab and
 * shows the money bar. Each frame, Update advances the tutorial first, then, while buttons are
 * enabled, handles back, the tab buttons and the money bar's add buttons. Back or Escape leaves to
 * the screen named by the static whichCall. The static currentWindow keeps the last tab between
 * visits.
 */
using UnityEngine;

public class UI_Store : MonoInstance<UI_Store> , UIBase {
	public UI_Store_IJC uiStoreIJC;
	
	/// <summary>
	/// Static, so a later Show reopens the tab last chosen unless the tutorial overrides it.
	/// </summary>
	public static StoreShowWhich currentWindow;
	/// <summary>
	/// Selects which screen back and Escape return to. Values outside the listed cases leave the
	/// store open.
	/// </summary>
	public static WhichUIShowStore whichCall;

	public UI_Store_Creator uiParent;

	public MyButton bt_Back;
	public MyButton bt_Training;
	public GUITexture[] guiTraining;
	public GUITexture[] guiGold;
	public GUITexture[] guiPoints;
	public MyButton bt_Gold;
	public MyButton bt_Points;
	
	//不同界面
	public UI_Store_TrainingList uiStoreTrainingList;
	public UI_Store_Gold uiStoreGold;
	public UI_Store_Points uiStorePoints;
	
	public Camera renderCamera;
	private TutorialStage currentTutorialStage;
	/// <summary>
	/// Cleared by DisableButtons, which makes Update return right after DealWithTutorial.
	/// </summary>
	private bool bt_Enable = true;
	
	// Use this for initialization
	public void Show (UI_Store_Creator _uiParent , Camera cam) {

		// Reset on every Show, so the tutorial only starts when the check below passes.
		currentTutorialStage = TutorialStage.TutorialStageNULL;
		// Only when tutorials are on and the store tutorial has not been saved as shown. The Gold
		// tab is forced before ShowWindow runs.
		if(GameData.ReadSettingTutorials() && (!GameData.ReadTutorialStoreHasShown())){
			currentWindow = StoreShowWhich.Gold;
    		currentTutorialStage = TutorialStage.TutorialStage0_1;
		}

		uiParent = _uiParent;
		renderCamera = cam;
		// Built before ShowWindow, which calls Show or Hide on this list.
		uiStoreTrainingList.CreatTrainingList(this , cam);
		ShowWindow(currentWindow);
		UI_Manage.GetInstance().uiGameMoneyShow.Show();
		
		// TV mode sets up uiStoreIJC's button navigation. Otherwise that object is switched off.
		if(AndroidUnityInteract.IsTVModeGame){
			uiStoreIJC.CreateButtonRelative();
		}
		else{
			uiStoreIJC.SetGameobjectActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

    	// Runs before the bt_Enable check, so the tutorial can advance while the buttons are
    	// disabled.
    	DealWithTutorial();
	
		if(!bt_Enable){
			return;
		}
		
		if(AndroidUnityInteract.IsTVModeGame){
			uiStoreIJC.MyUpdate();
		}

		// Each isClick flag is cleared when read, so one press is handled only once.
		if(bt_Back.isClick || Input.GetKeyDown(KeyCode.Escape)){
			bt_Back.isClick = false;
			switch (whichCall) {
				case WhichUIShowStore.UI_Transfers:
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Store , UI_Manage_Message.UMM_Show_Transfers);
					break;
				case WhichUIShowStore.UI_TeamManagement:
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Store , UI_Manage_Message.UMM_Show_UITeamManagement);
					break;
				case WhichUIShowStore.UI_MainMenu:
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Store , UI_Manage_Message.UMM_Show_UIMainMenu);
					break;
				case WhichUIShowStore.UI_Tranning:
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Store , UI_Manage_Message.UMM_Show_Training);
					break;
				case WhichUIShowStore.UI_Career:
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Store , UI_Manage_Message.UMM_Show_UICareer);
					break;
				default:
					break;
			}
		}
		
		if(bt_Training.isClick){
			bt_Training.isClick = false;
			ShowWindow(StoreShowWhich.Training);
		}
		
		if(bt_Gold.isClick){
			bt_Gold.isClick = false;
			ShowWindow(StoreShowWhich.Gold);
		}
		
		if(bt_Points.isClick){
			bt_Points.isClick = false;
			ShowWindow(StoreShowWhich.Points);
		}
		
		// The money bar's add buttons jump straight to the Gold or Points tab.
		if(UI_Manage.GetInstance().uiGameMoneyShow.bt_MoneyAdd.isClick){
			UI_Manage.GetInstance().uiGameMoneyShow.bt_MoneyAdd.isClick = false;
			ShowWindow(StoreShowWhich.Gold);
		}
		
		if(UI_Manage.GetInstance().uiGameMoneyShow.bt_PointAdd.isClick){
			UI_Manage.GetInstance().uiGameMoneyShow.bt_PointAdd.isClick = false;
			ShowWindow(StoreShowWhich.Points);
		}
	
	}
	
	/// <summary>
	/// Each tab has two textures: index 0 is active for the selected tab and index 1 for the
	/// others. For example, Gold turns on guiGold[0] together with guiTraining[1] and guiPoints[1].
	/// </summary>
	public void ShowWindow(StoreShowWhich showWhitch){
		switch(showWhitch){
			case StoreShowWhich.Training :
				uiStoreTrainingList.Show();
				uiStoreGold.Hide();
				uiStorePoints.Hide();
				guiTraining[0].gameObject.active = true;
				guiTraining[1].gameObject.active = false;
				guiGold[1].gameObject.active = true;
				guiGold[0].gameObject.active = false;
				guiPoints[1].gameObject.active = true;
				guiPoints[0].gameObject.active = false;
				break;
			case StoreShowWhich.Gold :
				uiStoreTrainingList.Hide();
				uiStoreGold.Show();
				uiStorePoints.Hide();
				guiTraining[1].gameObject.active = true;
				guiTraining[0].gameObject.active = false;
				guiGold[0].gameObject.active = true;
				guiGold[1].gameObject.active = false;
				guiPoints[1].gameObject.active = true;
				guiPoints[0].gameObject.active = false;
				break;
			case StoreShowWhich.Points :
				uiStoreTrainingList.Hide();
				uiStoreGold.Hide();
				uiStorePoints.Show();
				guiTraining[1].gameObject.active = true;
				guiTraining[0].gameObject.active = false;
				guiGold[1].gameObject.active = true;
				guiGold[0].gameObject.active = false;
				guiPoints[0].gameObject.active = true;
				guiPoints[1].gameObject.active = false;
				break;
		}
		// Recorded after the switch so TV mode and the next Show both use the tab just opened.
		currentWindow = showWhitch;
		
		if(AndroidUnityInteract.IsTVModeGame){
			uiStoreIJC.ShowCurrentList(currentWindow);
		}
	}
	
	public void Hide () {
		// Deactivates all children as well. IsShowing reads gameObject.active, so it returns false
		// afterward.
		this.gameObject.SetActiveRecursively(false);
		UI_Manage.GetInstance().uiGameMoneyShow.Hide();
	}
	
	public void EnableButtons () {
		bt_Enable = true;
		bt_Back.buttonState = ButtonState.Normal;
		bt_Training.buttonState = ButtonState.Normal;
		uiStoreTrainingList.EnableButtons();
		uiStoreGold.EnableButtons();
		
		UI_Manage.GetInstance().uiGameMoneyShow.EnableButtons();
	}
	
	public void DisableButtons () {
		bt_Enable = false;
		bt_Back.buttonState = ButtonState.Disable;
		bt_Training.buttonState = ButtonState.Disable;
		uiStoreTrainingList.DisableButtons();
		uiStoreGold.DisableButtons();
		
		UI_Manage.GetInstance().uiGameMoneyShow.DisableButtons();
	}
	
	public bool IsShowing () {
		return this.gameObject.active;
	}

	//处理游戏开始时的教程
  private void DealWithTutorial(){
          switch(currentTutorialStage){
          case TutorialStage.TutorialStage0_1 :
          	DisableButtons();
          	
            UI_Tutorial.uiTutorialParameter.CurrentShowMode = UITurialShowMode.ShowOneArea;
            UI_Tutorial.uiTutorialParameter.ShowingArea1LeftDownPosition = new Vector2(0.020f , 0.822f);
            UI_Tutorial.uiTutorialParameter.ShowingArea1RightTopPosition = new Vector2(0.560f , 0.89f);
            UI_Tutorial.uiTutorialParameter.guiBackAlpha = 0.72f;
            UI_Tutorial.uiTutorialParameter.textNumber = 10;
            UI_Tutorial.uiTutorialParameter.textPosition = new Vector2(0.04f , 0.42f);
            UI_Tutorial.uiTutorialParameter.FingerShow = true;
            UI_Tutorial.uiTutorialParameter.FingerAnimationType = 1;
            UI_Tutorial.uiTutorialParameter.FingerPosition = new Vector2(0.14f , 0.71f);
            UI_Tutorial.uiTutorialParameter.CircleShow = false;
            UI_Tutorial.uiTutorialParameter.CirclePosition = Vector2.zero;
            UI_Tutorial.uiTutorialParameter.BlueFrameShow = true;
            UI_Tutorial.uiTutorialParameter.BlueFrameLeftDownPosition = new Vector2(0.020f , 0.822f);
            UI_Tutorial.uiTutorialParameter.BlueFrameRightTopPosition = new Vector2(0.560f , 0.89f);
            UI_Tutorial.uiTutorialParameter.ArrowCurveShow = false;
            UI_Tutorial.uiTutorialParameter.ArrowCurvePosition = Vector2.zero;
            UI_Tutorial.uiTutorialParameter.ArrowStraightShow = false;
            UI_Tutorial.uiTutorialParameter.ArrowStraightPosition = new Vector2(0.33f , 0.72f);
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL , UI_Manage_Message.UMM_Show_Tutorial);
                  currentTutorialStage = TutorialStage.TutorialStage1;
                  break;
          case TutorialStage.TutorialStage1 :
                  //点击左键
                        if(Input.touchCount > 0){
                                // A touch ending anywhere advances the step. The TV-mode check
                                // runs only when no finger is down.
                                if(Input.GetTouch(0).phase == TouchPhase.Ended){
                                  currentTutorialStage = TutorialStage.TutorialStage1_2;
                                }
                        }
                        else if(AndroidUnityInteract.IsTVModeGame){
						    if(Input.GetMouseButtonUp(0) || InputJoystickPool.ButtonJoystickAClicked || InputJoystickPool.ButtonJoystickBClicked){
						    	// The joystick flags are cleared so the same press does not also
						    	// advance the next step.
						    	InputJoystickPool.ButtonJoystickAClicked = false;
						    	InputJoystickPool.ButtonJoystickBClicked = false;
								currentTutorialStage = TutorialStage.TutorialStage1_2;
						    }
						}
                    break;
          case TutorialStage.TutorialStage1_2 :
            UI_Tutorial.uiTutorialParameter.CurrentShowMode = UITurialShowMode.ShowOneArea;
            UI_Tutorial.uiTutorialParameter.ShowingArea1LeftDownPosition = new Vector2(0.020f , 0.472f);
            UI_Tutorial.uiTutorialParameter.ShowingArea1RightTopPosition = new Vector2(0.335f , 0.804f);
            UI_Tutorial.uiTutorialParameter.guiBackAlpha = 0.72f;
            UI_Tutorial.uiTutorialParameter.textNumber = 11;
            UI_Tutorial.uiTutorialParameter.textPosition = new Vector2(-0.07f , 0.07f);
            UI_Tutorial.uiTutorialParameter.FingerShow = true;
            UI_Tutorial.uiTutorialParameter.FingerAnimationType = 1;
            UI_Tutorial.uiTutorialParameter.FingerPosition = new Vector2(0.15f , 0.41f);
            UI_Tutorial.uiTutorialParameter.CircleShow = false;
            UI_Tutorial.uiTutorialParameter.CirclePosition = Vector2.zero;
            UI_Tutorial.uiTutorialParameter.BlueFrameShow = true;
            UI_Tutorial.uiTutorialParameter.BlueFrameLeftDownPosition = new Vector2(0.020f , 0.472f);
            UI_Tutorial.uiTutorialParameter.BlueFrameRightTopPosition = new Vector2(0.335f , 0.804f);
            UI_Tutorial.uiTutorialParameter.ArrowCurveShow = false;
            UI_Tutorial.uiTutorialParameter.ArrowCurvePosition = Vector2.zero;
            UI_Tutorial.uiTutorialParameter.ArrowStraightShow = false;
            UI_Tutorial.uiTutorialParameter.ArrowStraightPosition = Vector2.zero;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL , UI_Manage_Message.UMM_Show_Tutorial);
                  currentTutorialStage = TutorialStage.TutorialStage2;
                  break;
          case TutorialStage.TutorialStage2 :
                        //点击左键
                        if(Input.touchCount > 0){
                                if(Input.GetTouch(0).phase == TouchPhase.Ended){
                                  currentTutorialStage = TutorialStage.TutorialStage2_3;
                                }
                        }
                        else if(AndroidUnityInteract.IsTVModeGame){
						    if(Input.GetMouseButtonUp(0) || InputJoystickPool.ButtonJoystickAClicked || InputJoystickPool.ButtonJoystickBClicked){
						    	InputJoystickPool.ButtonJoystickAClicked = false;
						    	InputJoystickPool.ButtonJoystickBClicked = false;
                                  currentTutorialStage = TutorialStage.TutorialStage2_3;
						    }
						}
                  break;
          case TutorialStage.TutorialStage2_3 :
          	  // Once saved, later Show calls skip the tutorial.
          	  GameData.SaveTutorialStoreHasShown(true);
          	  currentTutorialStage = TutorialStage.TutorialStageNULL;
              UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Tutorial , UI_Manage_Message.UMM_NULL);
              EnableButtons();
              break;
       	  case TutorialStage.TutorialStageNULL:
       	  	break;
          default :
                  break;
          }
  }
}
