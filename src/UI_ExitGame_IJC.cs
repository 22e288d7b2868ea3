/// <summary>
/// TV-mode navigation of the exit dialog; TV mode quits from the main menu without it.
/// </summary>
public class UI_ExitGame_IJC : UI_InputJoystickController
{
}
