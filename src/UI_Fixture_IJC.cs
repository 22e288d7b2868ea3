/// <summary>
/// TV-mode navigation of the fixtures screen (its Back button).
/// </summary>
public class UI_Fixture_IJC : UI_InputJoystickController
{
}
