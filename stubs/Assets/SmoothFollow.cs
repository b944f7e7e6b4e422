// Replacement of the standard assets' SmoothFollow camera script.
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public float heightDamping = 2f;
		public float rotationDamping = 3f;
		Transform target;
		float distance = 10f;
		float height = 5f;

		public void SmoothFollowtarget(Transform target, float distance, float height, float rotationDamping, int heightDamping)
		{
			this.target = target;
			this.distance = distance;
			this.height = height;
			this.rotationDamping = rotationDamping;
			this.heightDamping = heightDamping;
		}

		/// <summary>
		/// Eases to behind and above the target and looks at it; a damping of 0 jumps at once.
		/// </summary>
		void LateUpdate()
		{
			if (target == null)
			{
				return;
			}
			var back = target.TransformDirection(Vector3.forward);
			back = new Vector3(back.x, 0, back.z).normalized * distance;
			var wanted = target.position - back + Vector3.up * height;
			var p = transform.position;
			var side = rotationDamping > 0 ? Vector3.Lerp(p, wanted, rotationDamping * Time.deltaTime) : wanted;
			var y = heightDamping > 0 ? p.y + (wanted.y - p.y) * Math.Min(1f, heightDamping * Time.deltaTime) : wanted.y;
			transform.position = new Vector3(side.x, y, side.z);
			transform.LookAt(target);
		}
	}
}
