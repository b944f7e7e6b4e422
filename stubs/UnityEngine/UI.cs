// Stand-in of Unity's engine: the UI types Image, Text and Canvas, and RenderMode.
namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
	}
}
