using UnityEngine;

/// <summary>
/// The input of one frame: written by InputEntity (or a replay), read and cleared by the pitch.
/// Joystick positions are viewport points.
/// </summary>
public class InputPool
{
	public static bool hasTouched;
	public static bool isFirstTouchTheRock;
	public static Vector2 relativityPositionFirstTouchTheRock;
	public static bool isMoveTouchTheRock;
	public static Vector2 relativityPositionMoveTouchTheRock;
	public static bool isEndTouchTheRock;
	public static bool isButtonAClicked;
	public static float ButtonAClickedTime;
	public static bool isButtonAFirstTouched;
	public static bool isButtonAContinueTouched;
	public static float ButtonAClickedContinueTime;
	public static bool isButtonAFinishedTouched;
	public static bool isButtonBClicked;
	
	public static void Clear()
	{
		hasTouched = false;
		isFirstTouchTheRock = false;
		isMoveTouchTheRock = false;
		isEndTouchTheRock = false;
		isButtonAClicked = false;
		isButtonAFirstTouched = false;
		isButtonAContinueTouched = false;
		isButtonAFinishedTouched = false;
		isButtonBClicked = false;
	}
}

/// <summary>
/// Turns the buttons' calls and the joystick touch (one that begins in the left half of the screen,
/// followed to its end) into InputPool.
/// </summary>
public class InputEntity
{
	private int m_iRockFingerId = -1;
	
	public void ButtonAClicked(float time)
	{
		InputPool.isButtonAClicked = true;
		InputPool.ButtonAClickedTime = time;
	}
	
	public void ButtonBClicked()
	{
		InputPool.isButtonBClicked = true;
	}
	
	public void ButtonAFirstTouched()
	{
		InputPool.isButtonAFirstTouched = true;
	}
	
	public void ButtonAContinueTouched(float time)
	{
		InputPool.isButtonAContinueTouched = true;
		InputPool.ButtonAClickedContinueTime = time;
	}
	
	public void ButtonAFinishedTouched()
	{
		InputPool.isButtonAFinishedTouched = true;
	}
	
	public void MyUpdate()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			InputPool.hasTouched = true;
			if(touch.phase == TouchPhase.Began ? touch.position.x >= Screen.width / 2 : touch.fingerId != m_iRockFingerId)
			{
				continue;
			}
			Vector2 pos = new Vector2(touch.position.x / Screen.width, touch.position.y / Screen.height);
			switch(touch.phase)
			{
			case TouchPhase.Began:
				m_iRockFingerId = touch.fingerId;
				InputPool.isFirstTouchTheRock = true;
				InputPool.relativityPositionFirstTouchTheRock = pos;
				break;
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				InputPool.isMoveTouchTheRock = true;
				InputPool.relativityPositionMoveTouchTheRock = pos;
				break;
			default:
				m_iRockFingerId = -1;
				InputPool.isEndTouchTheRock = true;
				break;
			}
		}
	}
}
