using UnityEngine;

/// <summary>
/// A character's health. It starts full; the character is dead once hp reaches 0 or below.
/// </summary>
public class StatusInGame : MonoBehaviour
{
	public float hp = 100f;
}
