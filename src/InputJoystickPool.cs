/// <summary>
/// The remote's A and B buttons of this frame in TV mode; UI_Manage sets them, a screen that uses
/// a press clears it.
/// </summary>
public class InputJoystickPool
{
	public static bool ButtonJoystickAClicked;
	public static bool ButtonJoystickBClicked;
}
