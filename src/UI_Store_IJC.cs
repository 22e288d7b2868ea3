/// <summary>
/// TV-mode navigation of the store: the three tabs, then the buy buttons of the tab shown.
/// </summary>
public class UI_Store_IJC : UI_InputJoystickController
{
	public void ShowCurrentList(StoreShowWhich showWhich)
	{
		UI_Store uiStore = MonoInstance<UI_Store>.instance;
		MyButton[] list;
		switch(showWhich)
		{
		case StoreShowWhich.Training:
			list = new MyButton[uiStore.uiStoreTrainingList.uiStoreTrainingList.Length];
			for(int i = 0; i < list.Length; i++)
			{
				list[i] = uiStore.uiStoreTrainingList.uiStoreTrainingList[i].bt_Buy;
			}
			break;
		case StoreShowWhich.Gold:
			list = uiStore.uiStoreGold.bt_Buy;
			break;
		default:
			list = uiStore.uiStorePoints.bt_Buy;
			break;
		}

		buttons = new MyButton[3 + list.Length];
		buttons[0] = uiStore.bt_Training;
		buttons[1] = uiStore.bt_Gold;
		buttons[2] = uiStore.bt_Points;
		list.CopyTo(buttons, 3);
		// The highlight stays on the tab just chosen.
		if(currentIndex >= buttons.Length)
		{
			currentIndex = 0;
		}
		ShowHighlight();
	}
}
