using UnityEngine;

/// <summary>
/// The match's B button: a click calls BButtonOnClicked. Runs only through MyUpdate.
/// </summary>
public class MyButtonLogicUpdate : MyButton
{
	// No click of its own each frame: MyUpdate reads the touches.
	protected override void Update()
	{
	}
	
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
