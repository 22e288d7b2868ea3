// A stand-in for the Unity engine: camera, GUI elements, textures, animation, audio and physics components.
using System.Collections.Generic;

namespace UnityEngine
{
	// Plain perspective maths from the transform's position and rotation; nothing is drawn.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60f;
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		public float aspect { get { return pixelWidth / pixelHeight; } }

		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// x, y in the camera's viewport (0..1 across its rect), z the distance along its forward axis.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = p.z * TanHalf;
			return new Vector3(0.5f + 0.5f * p.x / (h * aspect), 0.5f + 0.5f * p.y / h, p.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = position.z * TanHalf;
			Vector3 p = new Vector3((position.x * 2 - 1) * h * aspect, (position.y * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * p;
		}
		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// Unity 3 GUITexture: transform.position x,y is the viewport point of the rect's centre, localScale x,y
	// its size as a fraction of the screen (or of the camera's pixel rect), pixelInset added in pixels.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect(Camera camera)
		{
			Rect r = camera != null ? camera.pixelRect : new Rect(0, 0, Screen.width, Screen.height);
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(r.x + (p.x - s.x * 0.5f) * r.width + pixelInset.x, r.y + (p.y - s.y * 0.5f) * r.height + pixelInset.y,
				s.x * r.width + pixelInset.width, s.y * r.height + pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1f, time;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	// Clips are named states; a builder gives lengths with AddClip, else a clip lasts 1 s.
	// A playing state advances by game time each frame and stops at its end.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) AddClip(new AnimationClip(), name);
				return states[name];
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.clip = clip;
			states[newName] = s;
		}

		// Stops the others; a clip that is already playing is not rewound.
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			foreach (AnimationState o in states.Values) if (o != s) { o.enabled = false; o.time = 0; }
			if (!s.enabled) { s.enabled = true; s.time = 0; }
			return true;
		}
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.enabled; }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if (s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
		}
	}

	// Play / Stop only record the state.
	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Holds a velocity and moves nothing.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	// The sphere is centred on the transform's world position plus center (rotation and scale are not applied).
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}
}
