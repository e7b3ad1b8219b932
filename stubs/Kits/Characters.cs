// Stand-in for Unity's Standard Assets characters and samples and two small kits: the third person
// character, the head look sample, the rope controller, the pause menu and the minimap item; and
// the Standard Assets namespaces the scripts import.
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Moves and turns a character by the direction it is given and feeds its animator the
/// Forward parameter.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
	/// <summary>Speed in units per second at a move of length 1.</summary>
	public float moveSpeed = 5f;

	/// <summary>
	/// One step: move is the world direction and speed (length up to 1). The character turns
	/// towards it and moves, unless an enabled NavMeshAgent carries its position; jump (not while
	/// crouching) gives its Rigidbody the jump speed upwards.
	/// </summary>
	public void Move(Vector3 move, bool crouch, bool jump)
	{
		if (move.magnitude > 1f)
			move.Normalize();
		Vector3 flat = new Vector3(move.x, 0f, move.z);
		if (flat.magnitude > 0.001f)
		{
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), 360f * Time.deltaTime);
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (agent == null || !agent.isActiveAndEnabled)
				transform.position += flat * moveSpeed * Time.deltaTime;
		}
		Vector3 local = transform.InverseTransformDirection(move);
		Animator animator = GetComponent<Animator>();
		if (animator != null)
		{
			animator.SetFloat("Forward", local.z);
		}
		Rigidbody body = GetComponent<Rigidbody>();
		if (jump && !crouch && body != null)
			body.velocity = new Vector3(body.velocity.x, 12f, body.velocity.z);
	}
}

/// <summary>
/// The head look sample: the game only switches it on and off.
/// </summary>
public class HeadLookController : MonoBehaviour
{
}

/// <summary>
/// A rope between two points; the game only keeps a reference to it.
/// </summary>
public class RopeControllerSimple : MonoBehaviour
{
}

/// <summary>
/// The Standard Assets pause menu.
/// </summary>
public class PauseMenu : MonoBehaviour
{
	/// <summary>Closes the menu: time and sound run again.</summary>
	public void MenuOff()
	{
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
	}
}

/// <summary>
/// An object's icon on the minimap.
/// </summary>
public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>The icon shown on the minimap.</summary>
	public GameObject icon;

	/// <summary>Takes the icon off the minimap.</summary>
	public void HideItem()
	{
		if (icon != null)
			icon.SetActive(false);
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
}

namespace UnityStandardAssets.Effects
{
}
