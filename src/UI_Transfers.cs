/// <summary>
/// A static record of the caller; WhichCallTransfer has only Career.
/// </summary>
public class UI_Transfers
{
	public static WhichCallTransfer whitchCallMe;
}
