// Replacement of the CnControls joystick package: SimpleJoystick and CnInputManager.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
	public static class CnInputManager
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// The value a joystick set, else 0.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out var v) ? v : 0f;
		}
	}

	public class SimpleJoystick : MonoBehaviour
	{
		public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;

		/// <summary>
		/// The drag sets the axes that JoystickMoveAxis allows, each from -1 to 1.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
			if ((JoystickMoveAxis & ControlMovementDirection.Horizontal) != 0)
			{
				CnInputManager.axes["Horizontal"] = System.Math.Clamp(eventData.position.x, -1f, 1f);
			}
			if ((JoystickMoveAxis & ControlMovementDirection.Vertical) != 0)
			{
				CnInputManager.axes["Vertical"] = System.Math.Clamp(eventData.position.y, -1f, 1f);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			CnInputManager.axes.Clear();
		}
	}
}
