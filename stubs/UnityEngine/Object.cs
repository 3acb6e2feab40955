// Stands in for the Unity engine: objects, components and transforms, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Copies a GameObject, or the GameObject of a component, with its children and components;
		/// the copy is named "NAME(Clone)", is active, and is awake at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			// Unity keeps a clone inactive when the original is inactive; here the root copy is
			// made active whatever the source's state, though its children keep theirs.
			copy.SetActiveQuietly(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object cloned in map.Values)
			{
				Component component = cloned as Component;
				if (component != null)
				{
					RemapFields(component, map);
				}
			}
			EngineHost.AwakeTree(copy);
			return map[original];
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActiveQuietly(source.active);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component is Transform)
				{
					continue;
				}
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// where Unity copies only serialized fields and leaves the rest at their defaults.
				Component cloned = (Component)((Object)component).MemberwiseClone();
				cloned.gameObject = copy;
				cloned.awoken = false;
				cloned.started = false;
				copy.components.Add(cloned);
				map[component] = cloned;
			}
			for (int i = 0; i < source.transform.GetChildCount(); i++)
			{
				GameObject child = CloneTree(source.transform.GetChild(i).gameObject, map);
				child.transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// References to objects inside the copied hierarchy point at their copies, as in the engine.
		/// </summary>
		private static void RemapFields(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only fields that hold an Object directly are remapped; unlike Unity,
					// references inside arrays or lists still point at the originals.
					Object value = field.GetValue(component) as Object;
					if (!ReferenceEquals(value, null) && map.ContainsKey(value))
					{
						field.SetValue(component, map[value]);
					}
				}
			}
		}

		/// <summary>
		/// Removes the object at the end of the frame: a GameObject with its children, or a component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			EngineHost.destroyQueue.Add(obj);
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool activeSelf = true;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool active
		{
			get { return activeSelf; }
			set
			{
				activeSelf = value;
				if (value)
				{
					EngineHost.AwakeTree(this);
				}
			}
		}

		internal void SetActiveQuietly(bool value)
		{
			activeSelf = value;
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (!EngineHost.building && activeInHierarchy)
			{
				EngineHost.Awake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T && !component.destroyed)
				{
					return (T)component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T && !component.destroyed)
				{
					found.Add((T)component);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return transform.GetComponentInChildren<T>();
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in EngineHost.objects)
			{
				if (!gameObject.destroyed && gameObject.name == name && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.GetComponents<T>();
		}

		/// <summary>
		/// This object's component, or the first one found below it.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			// Unlike Unity, which by default skips components on inactive objects, this search
			// also returns those of inactive objects, this one and its children alike.
			List<T> found = new List<T>(GetComponents<T>());
			for (int i = 0; i < transform.GetChildCount(); i++)
			{
				found.AddRange(transform.GetChild(i).GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Unity applies the parent's rotation and scale to the local position; this stub only
			// adds the parent's position, so a child of a rotated parent is placed as if the
			// parent were unrotated.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public int GetChildCount()
		{
			return children.Count;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
