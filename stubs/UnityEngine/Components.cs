// Stand-in for the Unity components the scripts use. They keep state only: nothing is drawn and
// no sound is heard. Rigidbody, SphereCollider and BoxCollider feed the small physics step in
// StandIn.Engine.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, maxAngularVelocity = 7f;
		public bool isKinematic;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		// One physics step of 0.02 s worth of the force, as Unity's ForceMode.Force gives.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) velocity = velocity + force / mass * 0.02f;
		}
		public void AddRelativeTorque(Vector3 torque)
		{
			if (isKinematic) return;
			angularVelocity = angularVelocity + transform.rotation * torque / mass * 0.02f;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		// The point of the box nearest to p (on its surface when p is inside), in world space.
		internal Vector3 Nearest(Vector3 p, out bool inside)
		{
			Vector3 q = transform.InverseTransformPoint(p) - center, h = size * 0.5f;
			inside = Math.Abs(q.x) < h.x && Math.Abs(q.y) < h.y && Math.Abs(q.z) < h.z;
			if (!inside) q = new Vector3(Mathf.Clamp(q.x, -h.x, h.x), Mathf.Clamp(q.y, -h.y, h.y), Mathf.Clamp(q.z, -h.z, h.z));
			else
			{
				// Out through the nearest face.
				float dx = h.x - Math.Abs(q.x), dy = h.y - Math.Abs(q.y), dz = h.z - Math.Abs(q.z);
				if (dx <= dy && dx <= dz) q.x = q.x < 0 ? -h.x : h.x;
				else if (dy <= dz) q.y = q.y < 0 ? -h.y : h.y;
				else q.z = q.z < 0 ? -h.z : h.z;
			}
			return transform.TransformPoint(q + center);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	// One current clip; a clip plays for 1 s of game time.
	public class Animation : Behaviour
	{
		public const float ClipLength = 1f;
		public string clip = "default";
		internal string current;
		float endsAt;

		public void Play() { Play(clip); }
		public bool Play(string animation)
		{
			current = animation;
			endsAt = Time.time + ClipLength;
			return true;
		}
		public void CrossFade(string animation, float fadeLength) { if (!IsPlaying(animation)) Play(animation); }
		public void Stop() { current = null; }
		public void Stop(string name) { if (current == name) current = null; }
		public bool IsPlaying(string name) { return current == name && Time.time < endsAt; }
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	// Plays for the clip's length in real time (sound is not slowed by Time.timeScale).
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1f;
		float endsAt = -1f;

		public bool isPlaying { get { return Time.realtimeSinceStartup < endsAt; } }
		public void Play() { endsAt = Time.realtimeSinceStartup + (clip == null ? 0f : clip.length); }
		public void PlayOneShot(AudioClip oneShot)
		{
			endsAt = Math.Max(endsAt, Time.realtimeSinceStartup + (oneShot == null ? 0f : oneShot.length));
		}
		public void Pause() { endsAt = -1f; }
		public void Stop() { endsAt = -1f; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		// The first active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in StandIn.Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
