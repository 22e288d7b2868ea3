/// <summary>
/// TV-mode navigation of the main menu; the limited-time offer button is skipped while the offer
/// is hidden.
/// </summary>
public class UI_MainMenu_InputJoystickController : UI_InputJoystickController
{
	private UI_MainMenu uiMainMenu;
	private bool limitedTimeBuyEnable;

	public void CreateButtonRelative(UI_MainMenu _uiMainMenu)
	{
		uiMainMenu = _uiMainMenu;
		CreateButtonRelative();
	}

	public void SetLimtiedTimeBuyEnable(bool enable)
	{
		limitedTimeBuyEnable = enable;
	}

	protected override bool CanSelect(MyButton bt)
	{
		return base.CanSelect(bt) && (limitedTimeBuyEnable || bt != uiMainMenu.bt_LimitedBuy);
	}
}
