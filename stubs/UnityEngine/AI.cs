// Stand-in for Unity's navigation (UnityEngine.AI): SamplePosition answers with the point itself;
// an agent walks its transform straight to its destination at its speed, stopping at its stopping
// distance.
namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool isStopped, updateRotation = true;
		Vector3? target;
		float lastFrameTime = -1;

		public Vector3 destination { get { return target ?? transform.position; } set { SetDestination(value); } }
		public bool pathPending { get { return false; } }
		/// <summary>Speed towards the destination, zero once within the stopping distance.</summary>
		public Vector3 desiredVelocity
		{
			get
			{
				if (!target.HasValue || isStopped || remainingDistance <= stoppingDistance) return Vector3.zero;
				return (target.Value - transform.position).normalized * speed;
			}
		}
		public bool SetDestination(Vector3 point) { Walk(); target = point; return true; }
		public float remainingDistance { get { Walk(); return target.HasValue ? Vector3.Distance(transform.position, target.Value) : 0f; } }
		public bool Warp(Vector3 position) { transform.position = position; target = null; return true; }
		public void ResetPath() { target = null; }

		// Moves the transform for the game time gone since it last moved.
		internal void Walk()
		{
			float dt = lastFrameTime < 0 ? 0 : Time.time - lastFrameTime;
			lastFrameTime = Time.time;
			if (!target.HasValue || isStopped || !isActiveAndEnabled || dt <= 0) return;
			Vector3 to = target.Value;
			float left = Vector3.Distance(transform.position, to) - System.Math.Max(0, stoppingDistance - 1e-3f);
			if (left <= 0) return;
			if (updateRotation && to != transform.position)
				transform.rotation = Quaternion.LookRotation(new Vector3(to.x - transform.position.x, 0, to.z - transform.position.z));
			transform.position = Vector3.MoveTowards(transform.position, to, System.Math.Min(speed * dt, left));
		}
	}
}
