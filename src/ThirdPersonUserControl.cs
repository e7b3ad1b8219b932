using UnityEngine;

/// <summary>
/// The player's control of their character: it moves the character from the Horizontal and
/// Vertical axes, relative to the camera, and jumps on Space (the Jump button on touch controls).
/// Other scripts switch it off while they move the player themselves.
/// </summary>
[RequireComponent(typeof(ThirdPersonCharacter))]
public class ThirdPersonUserControl : MonoBehaviour
{
	/// <summary>The camera the moves are relative to; the main camera when not set.</summary>
	public Transform cam;
	/// <summary>The guns the player holds.</summary>
	public GameObject[] guns = new GameObject[0];

	private ThirdPersonCharacter character;
	private bool jump;

	void Start()
	{
		character = GetComponent<ThirdPersonCharacter>();
		if (cam == null && Camera.main != null)
		{
			cam = Camera.main.transform;
		}
	}

	void Update()
	{
		if (!jump)
		{
			jump = IsTouchMode() ? CFInput.GetButtonDown("Jump") : Input.GetKeyDown(KeyCode.Space);
		}
	}

	void FixedUpdate()
	{
		float h = IsTouchMode() ? CFInput.GetAxis("Horizontal") : Input.GetAxis("Horizontal");
		float v = IsTouchMode() ? CFInput.GetAxis("Vertical") : Input.GetAxis("Vertical");
		Vector3 move;
		if (cam != null)
		{
			Vector3 camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
			move = v * camForward + h * cam.right;
		}
		else
		{
			move = v * Vector3.forward + h * Vector3.right;
		}
		character.Move(move, false, jump);
		jump = false;
	}

	bool IsTouchMode()
	{
		return GameControl.manager != null && GameControl.manager.controlMode == ControlMode.touch;
	}

	/// <summary>
	/// Puts every gun away, for places where the player must not shoot.
	/// </summary>
	public void HideAllGuns()
	{
		for (int i = 0; i < guns.Length; i++)
		{
			if (guns[i] != null)
			{
				guns[i].SetActive(false);
			}
		}
	}
}
