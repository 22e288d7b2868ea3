using UnityEngine;

public class SoccerBallData
{
	// Where the ball last left the pitch.
	public static Vector3 m_vOutPos;
}

/// <summary>
/// Moves itself each frame: flies under gravity, bounces, then rolls with friction. The velocity is
/// kept in its Rigidbody and the position in its transform, so a replay can set both. The flight
/// predictions use the same maths.
/// </summary>
public class SoccerBall : MonoBehaviour
{
	public static float Radius = 0.11f;
	public static float Gravity = 9.8f;
	public static float Bounce = 0.5f;
	public static float Friction = 3f;
	
	private static SoccerBall instance;
	
	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
		Vector3 pos = transform.position;
		Vector3 vel = rigidbody.velocity;
		Step(ref pos, ref vel, Time.deltaTime);
		transform.position = pos;
		rigidbody.velocity = vel;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		FootballAudioControl.GetInstance().PlaySound(AudioType.Ball_Touch);
	}
	
	private static void Step(ref Vector3 pos, ref Vector3 vel, float dt)
	{
		if(pos.y > Radius || vel.y > 0)
		{
			// The exact arc over dt, so getBallFlyingPosition agrees with it.
			pos += vel * dt;
			pos.y -= 0.5f * Gravity * dt * dt;
			vel.y -= Gravity * dt;
			if(pos.y <= Radius)
			{
				pos.y = Radius;
				vel.y = -vel.y * Bounce;
				if(vel.y < 1f)
				{
					vel.y = 0;
				}
			}
		}
		else
		{
			pos.y = Radius;
			vel.y = 0;
			Vector3 roll = vel;
			float speed = roll.magnitude;
			float newSpeed = Mathf.Max(0, speed - Friction * dt);
			if(speed > 0)
			{
				vel = roll * (newSpeed / speed);
			}
			pos += (vel + roll) * 0.5f * dt;
		}
	}
	
	public static Vector3 Pos()
	{
		return instance.transform.position;
	}
	
	public Vector3 GetPosition()
	{
		return transform.position;
	}
	
	public Vector3 GetVelocity()
	{
		return rigidbody.velocity;
	}
	
	/// <summary>
	/// Puts the ball there at rest.
	/// </summary>
	public void SetPosition(Vector3 pos)
	{
		transform.position = pos;
		rigidbody.velocity = Vector3.zero;
	}
	
	public void SetVelocity(Vector3 vel)
	{
		rigidbody.velocity = vel;
	}
	
	/// <summary>
	/// When and where the current arc is at that height, going up (rising) or coming down; false
	/// if it never is.
	/// </summary>
	public bool getBallFlyingPosition(float height, bool rising, ref Vector3 pos, ref float time)
	{
		Vector3 p = transform.position;
		Vector3 v = rigidbody.velocity;
		float d = v.y * v.y - 2 * Gravity * (height - p.y);
		if(d < 0)
		{
			return false;
		}
		float t = rising ? (v.y - Mathf.Sqrt(d)) / Gravity : (v.y + Mathf.Sqrt(d)) / Gravity;
		if(t < 0)
		{
			return false;
		}
		pos = new Vector3(p.x + v.x * t, height, p.z + v.z * t);
		time = t;
		return true;
	}
	
	/// <summary>
	/// Where the ball will be after t seconds, stepping its motion frame by frame as Update does.
	/// </summary>
	public Vector3 GetBallFuturePosition(float t)
	{
		Vector3 p = transform.position;
		Vector3 v = rigidbody.velocity;
		for(float dt = Time.deltaTime; t > 0 && dt > 0; t -= dt)
		{
			Step(ref p, ref v, Mathf.Min(dt, t));
		}
		return p;
	}
}
