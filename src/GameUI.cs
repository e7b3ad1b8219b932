using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay screen's UI: the coin balance, the out-of-ammo panel and the shooting mode's
/// target count. Instance is the one of the loaded scene.
/// </summary>
public class GameUI : MonoBehaviour
{
	public static GameUI Instance;

	/// <summary>
	/// The panels and labels other scripts refresh.
	/// </summary>
	[System.Serializable]
	public class Panels
	{
		public Text money;
		public GameObject AmmoOutPannel;
	}

	public Panels panels = new Panels();
	public Text targetKill;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// The balance is shown from the start; purchases and rewards refresh it afterwards.
		if (panels.money != null)
		{
			panels.money.text = Data.Instance.GetCoins() + "";
		}
	}
}
