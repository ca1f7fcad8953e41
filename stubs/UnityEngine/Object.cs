// Stand-in for the Unity 4 engine's object model (Object, GameObject, Component, Behaviour, Transform).
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		string _name;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, position, rotation);
		}

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		/// <summary>Unity's null rule: a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a;
			bool bNull = !b;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			// Gives the name alone, while Unity's ToString adds the type in parentheses.
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeState = true;
		readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.owner = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// This stub takes any string as a tag, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeSelf
		{
			get { return activeState; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = _transform.parentTransform;
				return activeState && !destroyed && (parent == null || parent.owner.activeInHierarchy);
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Engine.Refresh(this);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public void SetActive(bool value)
		{
			if (activeState == value)
			{
				return;
			}
			activeState = value;
			Engine.Refresh(this);
		}

		/// <summary>Calls the method on every script of the object, enabled or not, as Unity does.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Messages.Call(c, methodName);
				}
			}
		}

		/// <summary>Finds an active object by name, as Unity does.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		/// <summary>A component's name is its object's name.</summary>
		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		/// <summary>Copies the serialized state of a component being cloned.</summary>
		internal virtual void CopyFrom(Component source, Cloner cloner)
		{
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
				{
					return;
				}
				_enabled = value;
				OnEnabledChanged();
			}
		}

		internal virtual void OnEnabledChanged()
		{
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			_enabled = ((Behaviour)source)._enabled;
		}
	}

	/// <summary>
	/// Parents sit at the origin unrotated and unscaled, so a world value is the parent's world value
	/// plus the local one.
	/// </summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _localPosition;
		Vector3 _localEulerAngles;
		Vector3 _localScale = new Vector3(1f, 1f, 1f);

		public Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? _localPosition : Vector3.Add(parentTransform.position, _localPosition); }
			set { _localPosition = parentTransform == null ? value : Vector3.Subtract(value, parentTransform.position); }
		}

		public Vector3 localEulerAngles
		{
			get { return _localEulerAngles; }
			set { _localEulerAngles = new Vector3(Mathf.Wrap360(value.x), Mathf.Wrap360(value.y), Mathf.Wrap360(value.z)); }
		}

		public Vector3 eulerAngles
		{
			get
			{
				if (parentTransform == null)
				{
					return _localEulerAngles;
				}
				Vector3 sum = Vector3.Add(parentTransform.eulerAngles, _localEulerAngles);
				return new Vector3(Mathf.Wrap360(sum.x), Mathf.Wrap360(sum.y), Mathf.Wrap360(sum.z));
			}
			set { localEulerAngles = parentTransform == null ? value : Vector3.Subtract(value, parentTransform.eulerAngles); }
		}

		public Vector3 localScale
		{
			get { return _localScale; }
			set { _localScale = value; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
				Engine.Refresh(owner);
			}
		}

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
		/// throws its own exception.
		/// </summary>
		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Adds axis times angle to each Euler angle, unlike Unity, which rotates by a quaternion
		/// about the axis.
		/// </summary>
		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = new Vector3(_localEulerAngles.x + axis.x * angle, _localEulerAngles.y + axis.y * angle, _localEulerAngles.z + axis.z * angle);
		}

		internal void CopyPose(Transform source)
		{
			_localPosition = source._localPosition;
			_localEulerAngles = source._localEulerAngles;
			_localScale = source._localScale;
		}
	}
}
