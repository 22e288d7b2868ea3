/// <summary>
/// First-run set-up, called once by GameLoadingControl on the first start: writes the saved tables
/// that this program reads with their starting values.
/// </summary>
public class ReadConfigure
{
	/// <summary>
	/// The league's tables: an empty season (no results, home and away alternating, rankings in
	/// team order).
	/// </summary>
	public void ReadConfigureText()
	{
		GameData.ResetClubModeTables();
	}

	/// <summary>
	/// The player's added properties: no training cards bought.
	/// </summary>
	public void InitPlayerAddData()
	{
		GameData.ResetMyBuyedCapicityCard();
	}
}
