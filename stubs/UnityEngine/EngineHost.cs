// Part of the Unity engine stand-in, under a name of its own: what the engine's host does. It loads
// scenes, runs frames with the script life cycle, and feeds clicks, sliders and touches; the example
// program and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;

		/// <summary>
		/// What the last GUI pass drew, in order.
		/// </summary>
		public static List<GuiEntry> LastPass { get; private set; } = new List<GuiEntry>();

		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			Resources.assets.Clear();
			Errors.Clear();
			OpenedUrls.Clear();
			QuitRequested = false;
			LastPass = new List<GuiEntry>();
			PlayerPrefs.Open(null);
			SetScreen(1024, 768);
			SystemInfo.supportsGyroscope = false;
			Seed(0);
			Input.touches.Clear();
			GUI.clickText = null;
			GUI.sliderNumber = 0;
			GUI.skin = null;
			AudioListener.volume = 1f;
			Application.pendingLevel = null;
			Application.loadedLevelName = string.Empty;
		}

		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		/// <summary>
		/// Makes the object an asset that Resources.Load finds under path; it leaves the scene.
		/// </summary>
		public static void RegisterResource(string path, Object asset)
		{
			Resources.assets[path] = asset;
			GameObject gameObject = asset as GameObject;
			if (gameObject != null)
			{
				foreach (Transform part in gameObject.transform.GetComponentsInChildren<Transform>())
				{
					objects.Remove(part.gameObject);
				}
			}
		}

		public static string PrefsFile
		{
			set { PlayerPrefs.Open(value); }
		}

		public static bool Gyroscope
		{
			set { SystemInfo.supportsGyroscope = value; }
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void Seed(int seed)
		{
			Random.generator = new System.Random(seed);
		}

		/// <summary>
		/// Destroys every object, builds the scene registered under that name and wakes it.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				throw new ArgumentException("No scene is registered as " + name);
			}
			foreach (GameObject gameObject in objects)
			{
				MarkDestroyed(gameObject);
			}
			objects.Clear();
			Application.loadedLevelName = name;
			building = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent == null)
				{
					AwakeTree(gameObject);
				}
			}
		}

		/// <summary>
		/// One frame of 0.02 s: Start where due, FixedUpdate, Update, the GUI pass, then the objects
		/// destroyed and the scene loaded during the frame.
		/// </summary>
		public static void Frame()
		{
			foreach (Behaviour behaviour in Live())
			{
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				Rigidbody body = gameObject.GetComponent<Rigidbody>();
				if (body != null && gameObject.activeInHierarchy)
				{
					gameObject.transform.position = gameObject.transform.position + body.velocity * Time.deltaTime;
				}
			}
			Each("FixedUpdate");
			Each("Update");
			GUI.BeginPass();
			Each("OnGUI");
			LastPass = GUI.pass;
			GUI.clickText = null;
			GUI.sliderNumber = 0;
			Input.touches.Clear();
			EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.FrameTime); i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// Clicks the Nth button or toggle with that text in the next GUI pass; false when the last
		/// pass drew no such control.
		/// </summary>
		public static bool Click(string text, int number = 1)
		{
			GUI.clickText = text;
			GUI.clickNumber = number;
			return LastPass.FindAll(e => (e.Kind == "Button" || e.Kind == "Toggle") && e.Text == text).Count >= number;
		}

		/// <summary>
		/// Sets the Nth slider of the next GUI pass to the value.
		/// </summary>
		public static void SetSlider(int number, float value)
		{
			GUI.sliderNumber = number;
			GUI.sliderValue = value;
		}

		/// <summary>
		/// One touch that moves during the next frame.
		/// </summary>
		public static void Touch(Vector2 position, Vector2 delta)
		{
			Input.touches.Add(new Touch { position = position, deltaPosition = delta, phase = TouchPhase.Moved });
		}

		/// <summary>
		/// A trigger contact as the physics reports it: OnTriggerEnter on the receiver's components.
		/// </summary>
		public static void TriggerEnter(GameObject receiver, Collider other)
		{
			foreach (Component component in receiver.components.ToArray())
			{
				Call(component, "OnTriggerEnter", other);
			}
		}

		internal static void AwakeTree(GameObject root)
		{
			if (!root.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in root.transform.GetComponentsInChildren<Component>())
			{
				if (!component.awoken && component.gameObject.activeInHierarchy)
				{
					Awake(component);
				}
			}
		}

		internal static void Awake(Component component)
		{
			component.awoken = true;
			Call(component, "Awake");
		}

		private static List<Behaviour> Live()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					Behaviour behaviour = component as Behaviour;
					if (behaviour != null && behaviour.awoken && !behaviour.destroyed)
					{
						live.Add(behaviour);
					}
				}
			}
			return live;
		}

		private static void Each(string method)
		{
			foreach (Behaviour behaviour in Live())
			{
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, method);
				}
			}
		}

		/// <summary>
		/// Calls the script's method of that name, whatever its access, where it has one; what it
		/// throws is printed and kept, and the frame goes on.
		/// </summary>
		internal static void Call(Component component, string method, params object[] arguments)
		{
			MethodInfo info = Find(component.GetType(), method, arguments.Length);
			if (info == null)
			{
				return;
			}
			try
			{
				info.Invoke(component, arguments);
			}
			catch (TargetInvocationException exception)
			{
				Errors.Add(exception.InnerException);
				Console.Error.WriteLine(exception.InnerException);
			}
		}

		private static MethodInfo Find(Type type, string method, int parameters)
		{
			string key = type.FullName + "." + method + "/" + parameters;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				for (Type current = type; info == null && current != null; current = current.BaseType)
				{
					foreach (MethodInfo candidate in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == method && candidate.GetParameters().Length == parameters)
						{
							info = candidate;
						}
					}
				}
				methods[key] = info;
			}
			return info;
		}

		private static void EndFrame()
		{
			foreach (Object obj in destroyQueue.ToArray())
			{
				Component component = obj as Component;
				if (component != null)
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
				else if (obj is GameObject)
				{
					GameObject gameObject = (GameObject)obj;
					gameObject.transform.SetParentLocal(null);
					MarkDestroyed(gameObject);
				}
			}
			destroyQueue.Clear();
			objects.RemoveAll(o => o.destroyed);
			if (Application.pendingLevel != null)
			{
				string name = Application.pendingLevel;
				Application.pendingLevel = null;
				try
				{
					LoadLevel(name);
				}
				catch (ArgumentException exception)
				{
					Errors.Add(exception);
					Console.Error.WriteLine(exception.Message);
				}
			}
		}

		private static void MarkDestroyed(GameObject gameObject)
		{
			foreach (Component component in gameObject.transform.GetComponentsInChildren<Component>())
			{
				component.destroyed = true;
				component.gameObject.destroyed = true;
			}
		}
	}
}
