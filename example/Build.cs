// The engine's part of the example: small helpers that the scene builders make objects with.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>
	/// Creates a plain object and places it with Place, so x, y and z are relative to the parent,
	/// or world values when the parent is null.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		return Place(new GameObject(name), parent, x, y, z, active);
	}

	/// <summary>
	/// A UI object: its transform is a RectTransform.
	/// </summary>
	public static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		return Place(new GameObject(name, typeof(RectTransform)), parent, x, y, 0, active);
	}

	/// <summary>
	/// The parent is set before the position and rotation, so both end up local to the parent and
	/// the object faces the same way the parent does; activation comes last.
	/// </summary>
	static GameObject Place(GameObject go, GameObject parent, float x, float y, float z, bool active)
	{
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.SetActive(active);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		var t = Ui(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Picture(string name, GameObject parent, string sprite, float x = 0, float y = 0, bool active = true)
	{
		var i = Ui(name, parent, x, y, active).AddComponent<Image>();
		i.sprite = new Sprite(sprite);
		return i;
	}

	/// <summary>
	/// The button's sprite has the button's own name, and its Button holds the click action that
	/// Host's press command runs by finding the button by that name.
	/// </summary>
	public static GameObject Btn(string name, GameObject parent, Action onClick, float x = 0, float y = 0, bool active = true)
	{
		var go = Picture(name, parent, name, x, y, active).gameObject;
		go.AddComponent<Button>().onClick = onClick;
		return go;
	}

	/// <summary>
	/// onClick stays null, so the button only acts through down and up: Host's hold runs onDown
	/// only, release runs onUp only, and press runs all three in that order.
	/// </summary>
	public static GameObject Held(string name, GameObject parent, Action down, Action up, float x = 0, float y = 0)
	{
		var b = Btn(name, parent, null, x, y).GetComponent<Button>();
		b.onDown = down;
		b.onUp = up;
		return b.gameObject;
	}

	public static GameObject Audio(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// Numbering starts at 1: format "level {0}" with count 3 gives sprites named level 1, level 2
	/// and level 3.
	/// </summary>
	public static Sprite[] Sprites(string format, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Sprite(string.Format(format, i))).ToArray();
	}
}
