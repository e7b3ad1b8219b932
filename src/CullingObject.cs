/*
 * Hides every MeshRenderer of the GameController's complete scene once, then keeps turning on
 * those within radius of this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CullingObject : MonoBehaviour
{
	public GameObject SceneObject;
	public float radius = 100f;
	public GameController gamecontroller;
	/// <summary>
	/// Reused buffers that are replaced on each sphere check.
	/// </summary>
	private Collider[] objects;
	public List<MeshRenderer> AllOnObject;
	public MeshRenderer[] allSceneObject;
	
	/// <summary>
	/// Scene renderers are hidden three seconds after start. After that, the sphere checks of
	/// FindNearestObject turn those near this object back on.
	/// </summary>
	private void Start ()
	{
		base.Invoke ("GetAllMeshRender", 3f);
	}
	
	private void GetAllMeshRender ()
	{
		// The GameController is looked up only now, so it must exist when the delayed call runs.
		this.gamecontroller = (GameController)UnityEngine.Object.FindObjectOfType (typeof(GameController));
		this.SceneObject = this.gamecontroller.CompleteScene;
		this.allSceneObject = this.SceneObject.GetComponentsInChildren<MeshRenderer> ();
		for (int i = 0; i < this.allSceneObject.Length; i++) {
			this.allSceneObject [i].enabled = false;
		}
		base.StartCoroutine (this.FindNearestObject ());
	}
	
	public void activeObject ()
	{
		this.objects = Physics.OverlapSphere (base.transform.position, this.radius);
		// Keeps only colliders whose own game object has a MeshRenderer.
		this.AllOnObject = (from d in from e in this.objects
		where e.GetComponent<MeshRenderer> () != null
		select e
		select d.GetComponent<MeshRenderer> ()).ToList<MeshRenderer> ();
		// Renderers are only turned on here, and this class turns them off only once, so an area
		// stays visible after it has been near.
		if (this.AllOnObject.Count > 0) {
			foreach (MeshRenderer current in this.AllOnObject) {
				current.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Repeats the sphere check every frame without end; GetAllMeshRender starts it.
	/// </summary>
	public IEnumerator FindNearestObject ()
	{
		while (true) {
			// With the default radius of 100, this checks everything within 100 units.
			this.objects = Physics.OverlapSphere (base.transform.position, this.radius);
			this.AllOnObject = (from d in from e in this.objects
			where e.GetComponent<MeshRenderer> () != null
			select e
			select d.GetComponent<MeshRenderer> ()).ToList<MeshRenderer> ();
			if (this.AllOnObject.Count > 0) {
				foreach (MeshRenderer current in this.AllOnObject) {
					current.enabled = true;
				}
			}
			yield return null;
		}
	}
} 
