/*
 * Fades a GUI texture's alpha between 0 and 0.5 over a given time, then hides it. A caller picks
 * one of four ShowState curves through ShowBackground, which resets the clock, activates the
 * object, and sets the starting alpha and rate. Update then steps the alpha each frame until
 * showTime passes, and calls StopShowing. The single instance is reached through GetInstance.
 */
using UnityEngine;

public class BlackBackground : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake; if several copies exist, the last one to wake is returned.
	/// </summary>
	private static BlackBackground instance;
	
	public static BlackBackground GetInstance()
	{
		return instance;
	}
	
	public GameObject blackBackground;
	private bool isShowing;
	private ShowState state;
	private float currentTime;
	private float showTime;
	/// <summary>
	/// Alpha change per second, chosen so one leg of the curve covers the 0 to 0.5 range.
	/// </summary>
	private float speed;
	private Color srcColor;
	
	// Use this for initialization
	void Awake () 
	{
		instance = this;
		
		isShowing = false;
		
		srcColor = new Color();
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(isShowing)
		{
			currentTime += Time.deltaTime;
			switch(state)
			{
			case ShowState.appear:
				if(currentTime < showTime)
				{
					srcColor.a += Time.deltaTime*speed;
					// Clamping keeps alpha inside 0 to 0.5 even when a long frame overshoots.
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else
				{
					StopShowing();
				}
				break;
			case ShowState.appearToDisappear:
				// Two-leg curves spend half of showTime on each leg. With time 2, speed is 1/2 =
				// 0.5 per second, so alpha rises from 0 to 0.5 in the first second and falls back
				// in the second.
				if(currentTime < showTime/2)
				{
					srcColor.a += Time.deltaTime*speed;
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else if(currentTime < showTime)
				{
					srcColor.a -= Time.deltaTime*speed;
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else
				{
					StopShowing();
				}
				break;
			case ShowState.disappear:
				if(currentTime < showTime)
				{
					srcColor.a -= Time.deltaTime*speed;
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else
				{
					StopShowing();
				}
				break;
			case ShowState.disappearToAppear:
				if(currentTime < showTime/2)
				{
					srcColor.a -= Time.deltaTime*speed;
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else if(currentTime < showTime)
				{
					srcColor.a += Time.deltaTime*speed;
					srcColor.a = Mathf.Clamp(srcColor.a, 0.0f, 0.5f);
					blackBackground.guiTexture.color = srcColor;
				}
				else
				{
					StopShowing();
				}
			break;
			}
		}
	}
	
	public void ShowBackground(ShowState showstate, float time)
	{
		// A zero or negative time is ignored, which also keeps the speed division below from
		// dividing by zero.
		if(time<=0)
		{
			return;
		}
		isShowing = true;
		state = showstate;
		showTime = time;
		currentTime = 0;
		blackBackground.active = true;
		// Starting from the texture's current color keeps its RGB; only alpha is driven.
		srcColor = blackBackground.guiTexture.color;
		switch(showstate)
		{
		case ShowState.appear:
			srcColor.a = 0;
			blackBackground.guiTexture.color = srcColor;
			speed = 0.5f/time;
			break;
		case ShowState.appearToDisappear:
			srcColor.a = 0;
			blackBackground.guiTexture.color = srcColor;
			speed = 1.0f/time;
			break;
		case ShowState.disappear:
			srcColor.a = 0.5f;
			blackBackground.guiTexture.color = srcColor;
			speed = 0.5f/time;
			break;
		case ShowState.disappearToAppear:
			srcColor.a = 0.5f;
			blackBackground.guiTexture.color = srcColor;
			speed = 1.0f/time;
			break;
		}
	}
	
	public void StopShowing()
	{
		isShowing = false;
		blackBackground.active = false;
	}
}
