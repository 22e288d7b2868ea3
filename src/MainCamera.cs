using UnityEngine;

/// <summary>
/// The match camera: follows the ball from the side (+x, looking toward -x), or stands behind a
/// corner flag looking into the penalty area.
/// </summary>
public class MainCamera : MonoBehaviour
{
	private static MainCamera instance;
	
	public MainCameraData m_dMainCameraData = new MainCameraData();
	public Vector3 followOffset = new Vector3(40f, 20f, 0);
	
	public static MainCamera GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
		if(m_dMainCameraData.currentCamState == CameraRunState.following)
		{
			m_dMainCameraData.soccerPos = SoccerBall.Pos();
			transform.position = m_dMainCameraData.soccerPos + followOffset;
			transform.LookAt(m_dMainCameraData.soccerPos);
			camera.fieldOfView = SoccerPitch.FollowBallCameraFieldOfView;
		}
	}
	
	public void SetCurrentState(CameraState state)
	{
		Vector3 corner;
		switch(state)
		{
		case CameraState.corner_serve_right_top:
			corner = GameRegion.cornerServeBallPosRightTop;
			break;
		case CameraState.corner_serve_right_down:
			corner = GameRegion.cornerServeBallPosRightDown;
			break;
		case CameraState.corner_serve_left_top:
			corner = GameRegion.cornerServeBallPosLeftTop;
			break;
		case CameraState.corner_serve_left_down:
			corner = GameRegion.cornerServeBallPosLeftDown;
			break;
		default:
			m_dMainCameraData.currentCamState = CameraRunState.following;
			Update();
			return;
		}
		// Behind the flag on the line from the penalty spot through the corner.
		m_dMainCameraData.currentCamState = CameraRunState.standing;
		m_dMainCameraData.targetPosition = new Vector3(0, 0, corner.z > 0 ? 41.5f : -41.5f);
		Vector3 toArea = m_dMainCameraData.targetPosition - corner;
		toArea.y = 0;
		transform.position = corner - toArea.normalized * 8f + Vector3.up * 4f;
		transform.LookAt(m_dMainCameraData.targetPosition);
	}
}
