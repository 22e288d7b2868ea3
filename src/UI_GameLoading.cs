/*
 * Runs the loading overlay as a small state machine timed by timeRegulator. Start calls Show,
 * which plays a fade-in. When the timer ends in Showing, the state moves to Waiting, the colour is
 * fixed and UI_Manage is asked to hide and load UI. Waiting does nothing until Hide plays the
 * fade-out. When that timer ends, the overlay is deactivated and UI_Manage enables showing UI.
 */
using UnityEngine;

public class UI_GameLoading : MonoBehaviour
{
	public GameLoadingState gameLoadingState;
	
	public GUITexture LoadingBackground;
	
	
	public FlexibleRealTimeController timeRegulator = new FlexibleRealTimeController();
	
	
	public void Start()
	{
		Show();
	}
	
	void Update()
	{
		switch(gameLoadingState)
		{
		case GameLoadingState.Hiding:
			
			if(timeRegulator.IsTimeEnd()== true)
			{
				SetHide();
				
				UI_Manage.GetInstance().EnableShowUI();
					
			}
			
			break;
			
		case GameLoadingState.Showing:
		
			if(timeRegulator.IsTimeEnd() == true)
			{
				// Waiting keeps this branch from firing again on later frames.
				gameLoadingState = GameLoadingState.Waiting;
				
				SetShowing();
				
				UI_Manage.GetInstance().HideAndLoadUI();
			}
			
			break;
			
			
		case GameLoadingState.Waiting:
			
			break;	
			
			
		}
		
		
	}
	
	
	public void Show()
	{
		
		this.gameObject.SetActiveRecursively(true);
		
		float speed = 0.5f;
		// Clip length divided by playback speed gives the real duration; a 1 s clip at speed 0.5
		// lasts 2 s.
		timeRegulator.ResetPeriodTime(LoadingBackground.animation["UI_TextureAppear"].length/speed);
		
		// Alpha starts at 0 so the fade-in begins fully transparent.
		LoadingBackground.color = new Color(0.5f,0.5f,0.5f,0);
		
		LoadingBackground.animation["UI_TextureAppear"].speed = speed;
		LoadingBackground.animation.Play("UI_TextureAppear");
		
		gameLoadingState = GameLoadingState.Showing;
				
	}
	
	public void SetShowing()
	{
		this.gameObject.SetActiveRecursively(true);
		LoadingBackground.color = new Color(0.5f,0.5f,0.5f,0.5f);
	}
	
	
	public void Hide()
	{
		float speed = 0.6f;
		timeRegulator.ResetPeriodTime(LoadingBackground.animation["UI_TextureDisappear"].length/speed);

		
		LoadingBackground.animation["UI_TextureDisappear"].speed = speed;
		LoadingBackground.animation.Play("UI_TextureDisappear");
		
		gameLoadingState = GameLoadingState.Hiding;
	}
	
	public void SetHide()
	{	
		this.gameObject.SetActiveRecursively(false);
	}
	
}
