using UnityEngine;
/// <summary>
/// Node counter.
/// This class keeps track of the checkpoint the player is at.
/// </summary>
public class NodeCounter : MonoBehaviour {
	/// <summary>
	/// Checkpoint index and the node it belongs to, assigned by NodeAssigneHandler.
	/// </summary>
	public int CheckPointNum;
	public Node node;
}
