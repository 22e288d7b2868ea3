using UnityEngine;

/// <summary>
/// GUITexture button: isClick is set when a touch begins and ends inside it while Normal; the
/// reader clears it.
/// </summary>
public class MyButton : MonoBehaviour
{
	public GUITexture MainGUITexture;
	public ButtonState buttonState = ButtonState.Normal;
	public bool isClick;
	// The camera drawing the button; null means the whole screen.
	public Camera renderCam;
	
	protected bool m_bTouchIn;
	
	protected virtual void Update()
	{
		if(Input.touchCount > 0 && IsTouchClick(Input.GetTouch(0)))
		{
			isClick = true;
		}
	}
	
	protected bool IsTouchClick(Touch touch)
	{
		bool isIn = buttonState == ButtonState.Normal && IsPosIn(touch.position);
		if(touch.phase == TouchPhase.Began)
		{
			m_bTouchIn = isIn;
		}
		else if(touch.phase == TouchPhase.Ended)
		{
			isIn = isIn && m_bTouchIn;
			m_bTouchIn = false;
			return isIn;
		}
		return false;
	}
	
	public bool IsPosIn(Vector2 pos)
	{
		return MainGUITexture.GetScreenRect(renderCam).Contains(pos);
	}
}
