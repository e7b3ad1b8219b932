using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay screen's UI: the coin balance, the out-of-ammo panel, the game-over panel and the
/// shooting mode's target count. Instance is the one of the loaded scene.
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
		/// <summary>Shown once the game is over.</summary>
		public GameObject gameOver;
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

	void Update()
	{
		if (GlobalConstant.isGameOver && panels.gameOver != null && !panels.gameOver.activeSelf)
			panels.gameOver.SetActive(true);
	}
}
