// Stand-in of Unity's engine: Animator, AudioSource, AudioClip, Sprite and Camera (nothing is drawn or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out var v) && v;
		}
	}

	/// <summary>
	/// No sound device: nothing is heard.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float pitch = 1f;

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Play()
		{
		}
	}

	/// <summary>
	/// A named blank placeholder.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// A named blank placeholder.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// The screen is 800 by 600 with a vertical field of view of 60 degrees.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var o in Engine.Objects)
				{
					var c = o.GetComponent<Camera>();
					if (o.tag == "MainCamera" && o.activeInHierarchy && c != null && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var scale = (float)Math.Tan(Math.PI / 6) / 300f;
			var local = new Vector3((position.x - 400) * scale, (position.y - 300) * scale, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}
}
