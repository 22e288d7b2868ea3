/// <summary>
/// TV-mode navigation of the club training prompt (Cancel, Store, Transfer).
/// </summary>
public class UI_ClubHintsShouldTraining_IJC : UI_InputJoystickController
{
}
