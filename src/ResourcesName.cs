/// <summary>
/// Resource paths: a club flag is ClubFlagDir + its club name, so ClubFlagString[team] is both the
/// club's shown name and its flag texture's name.
/// </summary>
public class ResourcesName
{
	public const string ClubFlagDir = "ClubFlag/";

	public static string[] ClubFlagString = new string[]{
		"Ashford", "Brookvale", "Castleton", "Dunmore", "Eastwick", "Fairhaven", "Glenrock", "Highmoor",
		"Ironbridge", "Juniper", "Kingsport", "Lakeside", "Millbrook", "Northgate", "Oakridge", "Pinecrest",
		"Queensbury", "Riverton", "Stonehill", "Thornbury", "Upton", "Valebridge", "Westfield", "Yarrow",
		"Ambervale", "Bellmont", "Coldwater", "Deepdale", "Elmstead", "Foxley", "Greywood", "Harrowgate"
	};
}
