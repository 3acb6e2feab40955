// Stands in for the Unity engine: plain rendering, physics and sound components. Nothing is rendered,
// simulated or heard; each keeps the values the scripts set and read.
namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// The first enabled camera on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in EngineHost.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (!gameObject.destroyed && camera != null && camera.enabled && gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Pixels from the bottom left, for a camera looking along +z; z is the distance ahead.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float focal = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0);
			float depth = offset.z == 0f ? 0.0001f : offset.z;
			return new Vector3(Screen.width / 2f + focal * offset.x / depth, Screen.height / 2f + focal * offset.y / depth, offset.z);
		}
	}

	/// <summary>
	/// A blank placeholder picture.
	/// </summary>
	public class Texture : Object
	{
		public int width;
		public int height;

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object
	{
	}

	/// <summary>
	/// Moves its object by its velocity each fixed step.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
	}

	public class Collider : Component
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit;

		/// <summary>
		/// How many bursts were emitted.
		/// </summary>
		public int particleCount;

		public void Emit()
		{
			particleCount++;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
