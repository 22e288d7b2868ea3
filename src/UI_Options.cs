/// <summary>
/// A static record of the caller; WhichCallMe has only UI_MainMenu.
/// </summary>
public class UI_Options
{
	public static WhichCallMe whichCallMe;
}
