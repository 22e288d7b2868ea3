/*
 * Shows the player's coin and point totals read from GameData, with add buttons that can be
 * enabled or disabled as a pair.
 */
using UnityEngine;

public class UI_GameMoneyShow : MonoBehaviour
{
	public MyButton bt_MoneyAdd;
	public MyButton bt_PointAdd;
	public GUIText textMoney;
	public GUIText textPoint;
	
	public GameObject AddCoins;
	public GameObject AddPoints;
	
	void Awake()
	{
		// Deactivates every child but then reactivates the root, so the object stays active while
		// its contents stay hidden until Show.
		this.gameObject.SetActiveRecursively(false);
		this.gameObject.active = true;
	}
	public void Show()
	{
		this.gameObject.SetActiveRecursively(true);
		
		if(bt_MoneyAdd.MainGUITexture!= null)
		{
			// Zero scale hides the button graphic even though the button is active.
			bt_MoneyAdd.MainGUITexture.transform.localScale = Vector3.zero;
		}
		
		if(bt_PointAdd.MainGUITexture!= null)
		{
			bt_PointAdd.MainGUITexture.transform.localScale = Vector3.zero;
		}
		
		textMoney.text = GameData.ReadMySumCoins().ToString();
		textPoint.text = GameData.ReadMySumPoints().ToString();
	}
	
	public void Hide()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		bt_MoneyAdd.buttonState = ButtonState.Normal;
		bt_PointAdd.buttonState = ButtonState.Normal;
	}
	
	public void DisableButtons()
	{
		bt_MoneyAdd.buttonState = ButtonState.Disable;
		bt_PointAdd.buttonState = ButtonState.Disable;
	}

	public void UpdateCoins()
	{
		textMoney.text = GameData.ReadMySumCoins().ToString();
		textPoint.text = GameData.ReadMySumPoints().ToString();
	}
	
	public void HideAddTexture()
	{
		// Deactivates both add graphics and also disables both buttons.
		AddCoins.active = false;
		
		AddPoints.active = false;
		
		DisableButtons();
	}
}
