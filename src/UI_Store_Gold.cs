using UnityEngine;

/// <summary>
/// Store tab of the six coin packs (BillingManager goods 0-5). A buy button only asks the host to
/// bill the pack; the coins come from BillingManager.onPurcaseSuccess once the host has been paid.
/// </summary>
public class UI_Store_Gold : MonoBehaviour
{
	public MyButton[] bt_Buy;
	public GUIText[] textAmount;
	public GUIText[] textPrice;

	private bool bt_Enable = true;

	protected virtual int FirstGoods()
	{
		return 0;
	}

	protected virtual string PriceKey()
	{
		return "goolStr";
	}

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		for(int i = 0; i < bt_Buy.Length; i++)
		{
			int id = FirstGoods() + i;
			textAmount[i].text = BillingManager.COINS_ADD[id].ToString();
			// The host saves the shop's own price text; until it has, the list price is shown.
			textPrice[i].text = PlayerPrefs.GetString(PriceKey() + i, "$" + BillingManager.GOODS_PRICE[id]);
		}
	}

	void Update()
	{
		if(!bt_Enable)
		{
			return;
		}

		for(int i = 0; i < bt_Buy.Length; i++)
		{
			if(bt_Buy[i].isClick)
			{
				bt_Buy[i].isClick = false;
				BillingManager.instance.callBilling(FirstGoods() + i);
			}
		}
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		bt_Enable = true;
		for(int i = 0; i < bt_Buy.Length; i++)
		{
			bt_Buy[i].buttonState = ButtonState.Normal;
		}
	}

	public void DisableButtons()
	{
		bt_Enable = false;
		for(int i = 0; i < bt_Buy.Length; i++)
		{
			bt_Buy[i].buttonState = ButtonState.Disable;
		}
	}
}
