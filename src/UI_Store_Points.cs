/// <summary>
/// Store tab of the six point packs (BillingManager goods 6-11), laid out like the coin tab.
/// </summary>
public class UI_Store_Points : UI_Store_Gold
{
	protected override int FirstGoods()
	{
		return 6;
	}

	protected override string PriceKey()
	{
		return "pointStr";
	}
}
