using UnityEngine;

/// <summary>
/// TV-mode navigation of one screen: the remote's arrows move a highlight (this object's
/// GUITexture) among the screen's buttons, A clicks the highlighted one.
/// </summary>
public class UI_InputJoystickController : MonoBehaviour
{
	public MyButton[] buttons;

	protected int currentIndex;

	public void CreateButtonRelative()
	{
		SetGameobjectActive(true);
		currentIndex = buttons.Length - 1;
		Move(1);
	}

	public void SetGameobjectActive(bool active)
	{
		gameObject.SetActiveRecursively(active);
	}

	public void MyUpdate()
	{
		// Down and Right go to the next button, Up and Left to the previous one; a button that
		// was hidden or disabled since gives the highlight to the next one.
		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.DownArrow) || !CanSelect(buttons[currentIndex]))
		{
			Move(1);
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.UpArrow))
		{
			Move(-1);
		}

		if(InputJoystickPool.ButtonJoystickAClicked)
		{
			InputJoystickPool.ButtonJoystickAClicked = false;
			buttons[currentIndex].isClick = true;
		}
	}

	protected void Move(int step)
	{
		for(int i = 0; i < buttons.Length; i++)
		{
			currentIndex = (currentIndex + step + buttons.Length) % buttons.Length;
			if(CanSelect(buttons[currentIndex]))
			{
				break;
			}
		}
		ShowHighlight();
	}

	protected void ShowHighlight()
	{
		// Where the button is seen: its screen rect through the camera that draws it, as IsPosIn reads it.
		Rect r = buttons[currentIndex].MainGUITexture.GetScreenRect(buttons[currentIndex].renderCam);
		transform.position = new Vector3((r.x + r.width * 0.5f) / Screen.width, (r.y + r.height * 0.5f) / Screen.height, transform.position.z);
	}

	protected virtual bool CanSelect(MyButton bt)
	{
		return bt.gameObject.active && bt.buttonState == ButtonState.Normal;
	}
}
