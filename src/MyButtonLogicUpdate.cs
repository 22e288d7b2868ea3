using UnityEngine;

/// <summary>
/// The match's B button: a click calls BButtonOnClicked. Runs only through MyUpdate.
/// </summary>
public class MyButtonLogicUpdate : MyButton
{
	public void MyUpdate()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(IsPosIn(touch.position) && IsTouchClick(touch))
			{
				UI_DoubleTouch.instance.BButtonOnClicked();
			}
		}
	}
}
