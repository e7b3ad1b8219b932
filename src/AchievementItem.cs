/*
 * Drives one achievement row. The fill bar shows stored progress, looked up by the row's name
 * text, as a fraction of targetP. The claim button adds the reward text to coins, updates both the
 * shared money value and the on-screen counter, lowers the notification count, and stores the
 * claim under the name prefixed with "is".
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour {

	public Image image;
	public Text name;
	public Text Description;
	public Text rewardText;
	public Image progressSlider;
	public GameObject claimBtn;
	public float currentp;
	public float targetP;
	private GameUI gameUi;
			// Use this for initialization
	void Start () {
		// With targetP 5 and stored progress 2, the fill is 0.2 * 2 = 0.4; a targetP of 0 makes
		// the factor infinite.
		float progressCutOff =  1f / targetP;

		 progressSlider.fillAmount = progressCutOff * Data.Instance.GetAchievementProgressData (name.text);
	}
    public void BarProgress()
    {
		float progressCutOff =  1f / targetP;

        progressSlider.fillAmount = progressCutOff * Data.Instance.GetAchievementProgressData(name.text);
    }
	public void ClaimBtn(){
        Data.Instance.SetCoins(int.Parse(rewardText.text)+Data.Instance.GetCoins());
        if (GameUI.Instance != null)
        {
            GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+"";
        }
        claimBtn.SetActive(false);

		GlobalConstant.money = Data.Instance.GetCoins();
		GlobalConstant.notificationCount--;
        Data.Instance.SetAchievemenClaim("is"+name.text,true);

    }
}
