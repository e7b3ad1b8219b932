/*
 * Pairs each node with the node counter at the same index on start.
 */
using UnityEngine;

public class NodeAssigneHandler : MonoBehaviour {
	public Node[] nodes;
	public NodeCounter[] nodeCounters;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < nodes.Length; i++) {
			nodeCounters [i].node = nodes [i];
		}
	}
}
