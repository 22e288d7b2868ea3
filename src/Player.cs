using UnityEngine;

/// <summary>
/// Plays the body's clips: each animation_type is the name of a clip on charactorHolder.
/// </summary>
[System.Serializable]
public class AnimationCtrl
{
	public GameObject charactorHolder;
	
	public void PlayAnimation(animation_type type)
	{
		charactorHolder.animation.Play(type.ToString());
	}
}

/// <summary>
/// The body of a player: moves it by its run mode each frame and turns it.
/// </summary>
public class Player : MonoBehaviour
{
	public MyPlayerBase m_player;
	
	public Transform headLeftPoint;
	public Transform headRightPoint;
	public AnimationCtrl animationCtrl = new AnimationCtrl();
	
	// The four formation spots of this player, set by the scene.
	public Vector3 attackLeftPos;
	public Vector3 attackRightPos;
	public Vector3 defendLeftPos;
	public Vector3 defendRightPos;
	
	public float maxSpeed = 6f;
	
	private run_mode m_eRunMode = run_mode.Idle;
	private Vector3 m_vTarget;
	private Vector3 m_vVelocity;
	private float m_fAngle;
	
	void Update()
	{
		switch(m_eRunMode)
		{
		case run_mode.Seek:
			Vector3 toTarget = m_vTarget - transform.position;
			toTarget.y = 0;
			float step = maxSpeed * Time.deltaTime;
			if(toTarget.magnitude <= step)
			{
				SetPosition(new Vector3(m_vTarget.x, transform.position.y, m_vTarget.z));
				m_eRunMode = run_mode.Idle;
			}
			else
			{
				SetRotation(Mathf.Atan2(toTarget.x, toTarget.z) * Mathf.Rad2Deg);
				SetPosition(transform.position + toTarget.normalized * step);
			}
			break;
		case run_mode.AppointVel:
			SetPosition(transform.position + m_vVelocity * Time.deltaTime);
			break;
		case run_mode.RockControl:
			// The side camera's view: stick right runs along +z, stick up along -x.
			if(PlayerData.rockPara.isRocking)
			{
				Vector2 dir = PlayerData.rockPara.direction;
				SetPosition(transform.position + new Vector3(-dir.y, 0, dir.x) * maxSpeed * Time.deltaTime);
			}
			break;
		}
	}
	
	public Vector3 Pos()
	{
		return transform.position;
	}
	
	public void SetPosition(Vector3 pos)
	{
		transform.position = pos;
	}
	
	/// <summary>
	/// Degrees about y; 0 faces +z, 90 faces +x.
	/// </summary>
	public float Angle()
	{
		return m_fAngle;
	}
	
	public void SetRotation(float angle)
	{
		m_fAngle = angle;
		transform.rotation = Quaternion.Euler(0, angle, 0);
	}
	
	public void SetRotationToBall()
	{
		Vector3 toBall = SoccerBall.Pos() - transform.position;
		SetRotation(Mathf.Atan2(toBall.x, toBall.z) * Mathf.Rad2Deg);
	}
	
	public void RotateToBall()
	{
		SetRotationToBall();
	}
	
	/// <summary>
	/// Faces the joystick direction.
	/// </summary>
	public void RotateToTheRotation()
	{
		Vector2 dir = PlayerData.rockPara.direction;
		if(dir != Vector2.zero)
		{
			SetRotation(Mathf.Atan2(-dir.y, dir.x) * Mathf.Rad2Deg);
		}
	}
	
	public void SetCurrentRunMode(run_mode mode, Vector3 target)
	{
		m_eRunMode = mode;
		if(mode == run_mode.Seek)
		{
			m_vTarget = target;
		}
	}
	
	public void SetVelocity(Vector3 velocity)
	{
		m_vVelocity = velocity;
	}
	
	public bool IfArriveDestination()
	{
		Vector3 toTarget = m_vTarget - transform.position;
		toTarget.y = 0;
		return toTarget.sqrMagnitude < 0.09f;
	}
	
	public void HitBall(Vector3 velocity)
	{
		SoccerPitch.GetInstance().Ball().SetVelocity(velocity);
		SoccerPitchData.lastTouchTheSoccerTeam = m_player.Team().Color();
		FootballAudioControl.GetInstance().PlaySound(AudioType.Ball_Shoot);
	}
}
