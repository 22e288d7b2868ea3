/// <summary>
/// Holds one static flag, reachable without any instance of the class.
/// </summary>
public class UI_SelectTeams
{
	public static bool shouldRangeNumber;
}
