/*
 * Wanders a character over the NavMesh between random reachable points. When it enters a trigger
 * tagged fightingOrgan while GlobalConstant.isAttack is set, it heads for that object and switches
 * its animator from running to attacking.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavmeshController :MonoBehaviour
{
	NavMeshAgent agent;
	Animator h_animator;
	bool isAttack ;
	void Start ()
	{
		h_animator = GetComponent<Animator> ();
		agent = GetComponent<NavMeshAgent> ();
		if (agent.desiredVelocity.magnitude < 0.1f)
		{
			agent.SetDestination(RandomNavmeshLocation(10f));
		}
	}

	void Update () {
		if (agent.enabled) {
			// A new random point only once the last is reached, so a punch's destination stands
			// until then.
			if (!agent.pathPending && agent.remainingDistance <= agent.stoppingDistance) {
				agent.SetDestination (RandomNavmeshLocation (20f));
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if ((other.gameObject.tag == "fightingOrgan"&& GlobalConstant.isAttack))   {
			agent.SetDestination (other.transform.position);
			isAttack = true;
			AttackAnimControl (isAttack);
		}
	}

	void AttackAnimControl(bool h_attack)	{	
		h_animator.SetBool ("isAttack", h_attack);
		h_animator.SetBool ("isRun", !h_attack);
	}
	/// <summary>
	/// Samples the NavMesh with area mask 1 near a random point within radius of the agent. If
	/// nothing is found, it returns Vector3.zero, the world origin.
	/// </summary>
	public Vector3 RandomNavmeshLocation(float radius)
	{
		Vector3 randomDirection = Random.insideUnitSphere * radius;
		randomDirection += transform.position;
		NavMeshHit hit ;
		Vector3 finalPosition = Vector3.zero;
		if (NavMesh.SamplePosition(randomDirection, out hit, radius, 1)) {
			finalPosition = hit.position;            
		}
		return finalPosition;
	}
}
