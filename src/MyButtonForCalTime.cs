using UnityEngine;

/// <summary>
/// The match's A button: reports the first touch, the time held each frame, the release, and a
/// click with the time held. Runs only through MyUpdate.
/// </summary>
public class MyButtonForCalTime : MyButton
{
	private float touchTime;
	
	// No click of its own each frame: MyUpdate reads the touches.
	protected override void Update()
	{
	}
	
	public void MyUpdate()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(!IsPosIn(touch.position))
			{
				continue;
			}
			bool wasTouching = m_bTouchIn;
			if(IsTouchClick(touch))
			{
				UI_DoubleTouch.instance.ButtonAFinishedTouched();
				UI_DoubleTouch.instance.AButtonOnClicked(touchTime);
			}
			else if(m_bTouchIn && !wasTouching)
			{
				touchTime = 0;
				UI_DoubleTouch.instance.ButtonAFirstTouch();
			}
			else if(m_bTouchIn)
			{
				touchTime += Time.deltaTime;
				UI_DoubleTouch.instance.ButtonAContinueTouched(touchTime);
			}
			return;
		}
		// The finger left the button: the touch ends without a click.
		if(m_bTouchIn)
		{
			m_bTouchIn = false;
			UI_DoubleTouch.instance.ButtonAFinishedTouched();
		}
	}
}
