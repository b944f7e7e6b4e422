// The engine's part of the example: buttons as Unity's Button and EventTrigger wire them, and the
// typed commands turned into presses, drags and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A button on screen wired to the script methods it calls; held buttons have down and up.
/// </summary>
public class Button : MonoBehaviour
{
	public Action onClick, onDown, onUp;
}

public static class Host
{
	public static void Start()
	{
		Application.identifier = "com.example.robotcar";
		Application.companyName = "ExampleGames";
		Engine.scenes.Clear();
		Engine.scenes.AddRange(new Action[] { Scenes.MainMenu, Scenes.RobotShop, Scenes.LevelSelection, Scenes.Objective, Scenes.Gameplay });
		Engine.quit = false;
		Engine.LoadScene(0);
		Engine.Step();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static T OnScreen<T>(string name = null) where T : Component
	{
		return Engine.Objects.Where(o => o.activeInHierarchy && (name == null || o.name == name))
			.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	/// <summary>
	/// Runs one command line; every command but show and wait is followed by a frame (two when it
	/// loaded a scene, so that the new scene has started).
	/// </summary>
	public static void Execute(string line)
	{
		Console.WriteLine("> " + line);
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		var rest = string.Join(" ", words.Skip(1));
		var scene = Application.loadedLevel;
		switch (words[0])
		{
			case "press":
			case "hold":
			case "release":
				var button = OnScreen<Button>(rest);
				if (button == null)
				{
					Console.WriteLine("no button " + rest + " on screen");
					return;
				}
				if (words[0] != "release")
				{
					Engine.Try(() => button.onDown?.Invoke());
				}
				if (words[0] == "press")
				{
					Engine.Try(() => button.onClick?.Invoke());
				}
				if (words[0] != "hold")
				{
					Engine.Try(() => button.onUp?.Invoke());
				}
				break;
			case "wait":
				Engine.Run(Number(rest));
				return;
			case "stick":
				var stick = OnScreen<SimpleJoystick>();
				if (stick == null)
				{
					Console.WriteLine("no joystick on screen");
					return;
				}
				var drag = new PointerEventData { position = new Vector2(Number(words[1]), Number(words[2])) };
				if (drag.position.x == 0 && drag.position.y == 0)
				{
					stick.OnPointerUp(drag);
				}
				else
				{
					stick.OnDrag(drag);
				}
				break;
			case "wheel":
				var wheel = OnScreen<Steering>();
				if (wheel == null)
				{
					Console.WriteLine("no steering wheel on screen");
					return;
				}
				wheel.wheelAngle = Number(rest);
				break;
			case "click":
				Input.Click(new Vector3(Number(words[1]), Number(words[2]), 0));
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(rest));
				break;
			case "show":
				var sb = new StringBuilder();
				foreach (var o in Engine.Objects.Where(o => rest == "" ? o.transform.parent == null : o.name == rest))
				{
					Show(o, 0, sb);
				}
				Console.Write(sb);
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		Engine.Step();
		if (Application.loadedLevel != scene)
		{
			Engine.Step();
		}
	}

	/// <summary>
	/// One line an active object: name, position, tag, a Text's text, an Image's sprite, [button]
	/// and the components that are switched off; then its children, indented.
	/// </summary>
	static void Show(GameObject o, int depth, StringBuilder sb)
	{
		if (!o.activeInHierarchy)
		{
			return;
		}
		sb.Append(' ', depth * 2).Append(o.name).Append(' ').Append(o.transform is RectTransform ? o.transform.localPosition : o.transform.position);
		var forward = o.transform.TransformDirection(Vector3.forward);
		if (!(o.transform is RectTransform) && forward.z < 0.9999f)
		{
			sb.Append(" facing ").Append(Math.Round(Math.Atan2(forward.x, forward.z) * 180 / Math.PI)).Append('°');
		}
		if (o.transform.localScale.x != 1)
		{
			sb.Append(" scale ").Append(o.transform.localScale);
		}
		if (o.tag != "Untagged")
		{
			sb.Append(" #").Append(o.tag);
		}
		foreach (var c in o.GetComponents<Component>())
		{
			if (c is Text t)
			{
				sb.Append(" \"").Append(t.text).Append('"');
			}
			if (c is Image i)
			{
				sb.Append(" <").Append(i.sprite ? i.sprite.name : "").Append('>');
				if (i.fillAmount != 1)
				{
					sb.Append(" fill ").Append(i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
				}
			}
			if (c is Canvas canvas)
			{
				sb.Append(' ').Append(canvas.renderMode);
			}
			if (c is Button)
			{
				sb.Append(" [button]");
			}
			if (c is Behaviour b && !b.enabled)
			{
				sb.Append(" (").Append(c.GetType().Name).Append(" off)");
			}
		}
		sb.AppendLine();
		foreach (var child in Enumerable.Range(0, o.transform.childCount).Select(o.transform.GetChild).ToArray())
		{
			Show(child.gameObject, depth + 1, sb);
		}
	}
}
