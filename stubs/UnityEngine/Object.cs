// Stand-in of Unity's engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !Alive(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destruction takes effect at once here, so the object and its components compare equal to
		/// null straight away, unlike Unity, which destroys them after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!Alive(obj))
			{
				return;
			}
			if (obj is GameObject go)
			{
				go.transform.SetParent(null);
				go.DestroyTree();
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
			{
				obj.destroyed = true;
			}
		}

		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj))
			{
				Engine.Later(t, () => Destroy(obj));
			}
		}

		/// <summary>
		/// Clones the whole hierarchy with its components; references inside it point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned in this stub; passing a Component throws
			// InvalidCastException, unlike Unity, which clones its GameObject and returns the
			// copy's component.
			var copy = Clone((GameObject)original, map);
			foreach (var pair in map)
			{
				if (pair.Value is Component c && !(c is Transform))
				{
					for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (f.GetValue(c) is Object v && map.TryGetValue(v, out var mapped))
							{
								f.SetValue(c, mapped);
							}
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				var cc = (Component)c.MemberwiseClone();
				if (cc is Behaviour b)
				{
					b.awoken = b.started = false;
				}
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (var child in original.transform.children)
			{
				var cc = Clone(child.gameObject, map);
				cc.transform.SetParent(copy.transform);
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		/// <summary>
		/// A UI object is made with typeof(RectTransform): its transform is then a RectTransform.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			foreach (var t in components)
			{
				if (t != typeof(RectTransform))
				{
					AddComponent(t);
				}
			}
			Engine.Register(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.Wake(this);
			}
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void DestroyTree()
		{
			destroyed = true;
			foreach (var c in components)
			{
				c.destroyed = true;
			}
			foreach (var child in transform.children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Wake(this);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Later(time, () => Engine.Send(this, methodName, true));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Later(time, () =>
			{
				Engine.Send(this, methodName, true);
				if (!destroyed)
				{
					InvokeRepeating(methodName, repeatRate, repeatRate);
				}
			});
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
