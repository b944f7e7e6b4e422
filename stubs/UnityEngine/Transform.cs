// Stand-in of Unity's engine: Transform and RectTransform, positions and rotations through the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Composes world position and rotation from local values up the parent chain; unlike Unity, a
	/// parent's scale never enters a child's position.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Keeps the world position and rotation; null makes it a root.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			var pos = position;
			var rot = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = pos;
			rotation = rot;
			Engine.Wake(gameObject);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public int childCount { get { return children.Count; } }

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Transform target)
		{
			if (target != null && (target.position - position).sqrMagnitude > 0)
			{
				rotation = Quaternion.LookRotation(target.position - position);
			}
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Here it is just localPosition's x and y; Unity also applies anchors and pivot.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
