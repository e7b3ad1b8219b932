/*
 * Dresses the character by showing only the skin, shirt and trousers at the stored selected
 * indices.
 */
using UnityEngine;

public class CharaterUpgradeController : MonoBehaviour
{	
	public GameObject[] skins;
	public GameObject[] shirts;
	public GameObject[] pents;

	private void Start ()
	{
		UpdateCloth ();
	}

	/// <summary>
	/// Each array is fully hidden before one entry is shown, so calling this again after a new
	/// choice swaps the outfit. Each stored index must lie inside its array.
	/// </summary>
	public void UpdateCloth ()
	{
		for (int i = 0; i < this.skins.Length; i++) {
			this.skins [i].SetActive (false);
		}
		this.skins [Data.Instance.GetSelectedSkin ()].SetActive (true);
		for (int j = 0; j < this.shirts.Length; j++) {
			this.shirts [j].SetActive (false);
		}
		print (Data.Instance.GetSelectedShirts () + "Shirt");
		this.shirts [Data.Instance.GetSelectedShirts ()].SetActive (true);
		for (int k = 0; k < this.pents.Length; k++) {
			this.pents [k].SetActive (false);
		}
		this.pents [Data.Instance.GetSelectedPents ()].SetActive (true);
	}
}
