/*
 * Picks a quality tier from the screen height when the object wakes. It writes matching settings
 * into Unity's quality, frame rate and physics timing, and into static flags on SoccerPitch,
 * SoccerPitchData and UI_Manage. Lower tiers turn off flags such as enablePlayingBack,
 * ShowBackNumber and UseRigidbody, and lower the frame rate target.
 */
using UnityEngine;

public class SystemStartSetUp : MonoBehaviour {
	
	/// <summary>
	/// Numeric values do not follow size order (VERY_LARGE is 3, LARGE is 4); only the names are
	/// used below.
	/// </summary>
	public enum ScreenSize
	{
		SIZE_MINI = 0,
		SIZE_SMALL = 1,
		SIZE_MIDDLE = 2,
		SIZE_VERY_LARGE = 3,
		SIZE_LARGE = 4
	}
	
	void  Awake ()
	{
		ScreenSize screenSize;
		// Heights are checked in rising bands: under 300 is mini, under 400 small, under 610
		// middle, over 1000 very large, and 610 to 1000 inclusive large. Example: 720 gives large,
		// 1000 gives large, 1080 gives very large.
		if(Screen.height < 300)
		{
			screenSize = ScreenSize.SIZE_MINI;
		}
		else if(Screen.height < 400)
		{
			screenSize = ScreenSize.SIZE_SMALL;
		}
		else if(Screen.height < 610)
		{
			screenSize = ScreenSize.SIZE_MIDDLE;
		}
		else if(Screen.height > 1000)
		{
			screenSize = ScreenSize.SIZE_VERY_LARGE;
		}
		else
		{
			screenSize = ScreenSize.SIZE_LARGE;
		}
		
	    switch(screenSize)
		{
		case ScreenSize.SIZE_MINI:
			QualitySettings.blendWeights = BlendWeights.OneBone;
			Application.targetFrameRate = 25;
			// A fixed step of 0.03 runs about 33 physics updates per second, against 50 for the
			// 0.02 used by larger tiers.
			Time.fixedDeltaTime = 0.03f;
			QualitySettings.lodBias = 0.02f;
			SoccerPitch.enablePlayingBack  = false;
			SoccerPitchData.Max_Frame_Skip = 1;
			SoccerPitch.ShowBackNumber = false;
			SoccerPitch.UseRigidbody = false;
			// Mini is the only tier with shadows off; small keeps them.
			SoccerPitch.ShowShadow = false;
			SoccerPitch.FollowBallCameraFieldOfView = 34;
			SoccerPitch.usingSingerSurface = true;
			UI_Manage.uiUsingUILevel = UsingUILevel.Low;
			break;
		case ScreenSize.SIZE_SMALL:
			QualitySettings.blendWeights = BlendWeights.OneBone;
			Application.targetFrameRate = 25;
			Time.fixedDeltaTime = 0.03f;
			QualitySettings.lodBias = 0.05f;
			SoccerPitch.enablePlayingBack  = false;
			SoccerPitchData.Max_Frame_Skip = 1;
			SoccerPitch.ShowBackNumber = false;
			SoccerPitch.UseRigidbody = false;
			SoccerPitch.ShowShadow = true;
			SoccerPitch.usingSingerSurface = true;
		    SoccerPitch.FollowBallCameraFieldOfView = 34;
			UI_Manage.uiUsingUILevel = UsingUILevel.Low;
			break;
		case ScreenSize.SIZE_MIDDLE:
			QualitySettings.blendWeights = BlendWeights.OneBone;
			Application.targetFrameRate = 30;
			Time.fixedDeltaTime = 0.02f;
			QualitySettings.lodBias = 0.08f;
			SoccerPitch.enablePlayingBack  = false;
			SoccerPitchData.Max_Frame_Skip = 1;
			SoccerPitch.ShowBackNumber = true;
			SoccerPitch.UseRigidbody = true;
			SoccerPitch.ShowShadow = true;
			SoccerPitch.usingSingerSurface = false;
		    SoccerPitch.FollowBallCameraFieldOfView = 36;
			UI_Manage.uiUsingUILevel = UsingUILevel.High;
			break;
		case ScreenSize.SIZE_LARGE:
			QualitySettings.blendWeights = BlendWeights.TwoBones;
			Application.targetFrameRate = 30;
			Time.fixedDeltaTime = 0.02f;
			QualitySettings.lodBias = 0.1f;
			SoccerPitch.enablePlayingBack  = true;
			SoccerPitchData.Max_Frame_Skip = 2;
			SoccerPitch.ShowBackNumber = true;
			SoccerPitch.UseRigidbody = true;
			SoccerPitch.ShowShadow = true;
			SoccerPitch.usingSingerSurface = false;
		    SoccerPitch.FollowBallCameraFieldOfView = 38;
			UI_Manage.uiUsingUILevel = UsingUILevel.High;
			break;
		case ScreenSize.SIZE_VERY_LARGE:
			QualitySettings.blendWeights = BlendWeights.TwoBones;
			Application.targetFrameRate = 40;
			Time.fixedDeltaTime = 0.02f;
			QualitySettings.lodBias = 0.2f;
			SoccerPitch.enablePlayingBack  = true;
			// Max_Frame_Skip grows with the tier: 1 up to middle, 2 for large, 3 for very large.
			SoccerPitchData.Max_Frame_Skip = 3;
			SoccerPitch.ShowBackNumber = true;
			SoccerPitch.UseRigidbody = true;
			SoccerPitch.ShowShadow = true;
			SoccerPitch.usingSingerSurface = false;
		    SoccerPitch.FollowBallCameraFieldOfView = 38;
			UI_Manage.uiUsingUILevel = UsingUILevel.High;
			break;
		}
	}
}
