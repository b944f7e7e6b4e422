// Stand-in of Unity's engine: NavMeshAgent on the ground plane, NavMesh and the pointer event type.
namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		/// <summary>
		/// The whole ground plane is walkable: the point is dropped onto it.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
			return true;
		}
	}

	/// <summary>
	/// An enabled agent walks its transform to the destination on the ground plane.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;

		public bool hasPath { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = new Vector3(target.x, 0, target.z);
			hasPath = true;
			return true;
		}

		void Update()
		{
			if (!hasPath)
			{
				return;
			}
			var here = transform.position;
			var to = destination - new Vector3(here.x, 0, here.z);
			var step = speed * Time.deltaTime;
			if (to.magnitude <= step)
			{
				transform.position = new Vector3(destination.x, here.y, destination.z);
				hasPath = false;
			}
			else if (step > 0)
			{
				transform.position = here + to.normalized * step;
				transform.rotation = Quaternion.LookRotation(to);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// position carries the joystick drag, from -1 to 1 on each axis.
	/// </summary>
	public class PointerEventData
	{
		public Vector2 position;
	}
}
