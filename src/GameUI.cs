using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay screen's UI: the coin balance, the out-of-ammo panel, the game-over and win panels
/// and the shooting mode's target count. Instance is the one of the loaded scene.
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
		/// <summary>Shown once the level is won, when the next level of its mode is saved.</summary>
		public GameObject gameSuccess;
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
		if (GlobalConstant.isGameSuccess && panels.gameSuccess != null && !panels.gameSuccess.activeSelf)
		{
			panels.gameSuccess.SetActive(true);
			// Totals are the last level index of each mode, so the saved level never passes them.
			int next = GlobalConstant.currentLevel + 1;
			if (GlobalConstant.Mode == 1 && next <= LevelSelection.totalChaseLevel && next > Data.Instance.GetUnlockLevelModeChase())
				Data.Instance.SetUnlockLevelModeChase(next);
			if (GlobalConstant.Mode == 3 && next <= LevelSelection.totalShootingLevel && next > Data.Instance.GetUnlockLevelModeShoot())
				Data.Instance.SetUnlockLevelModeShoot(next);
			if (GlobalConstant.Mode == 7 && next <= LevelSelection.totalStuntLevel && next > Data.Instance.GetUnlockLevelModeStunt())
				Data.Instance.SetUnlockLevelModeStunt(next);
		}
	}
}
