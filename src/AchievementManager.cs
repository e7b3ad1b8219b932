/*
 * Builds the achievement list at startup and keeps the coin label and notification badge in step
 * with shared global values. Start resets the global notification count, then creates one row per
 * configured achievement, marks the completed ones and counts those not yet claimed. Update polls
 * the global money and notification values each frame and redraws only when they change. Rows are
 * added to achivementList in the same order as Achievements, and AchievementUpdater relies on this
 * to use one index for both.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour {
	public Achievement[] Achievements;
	public GameObject achivementPrefeb;
	public GameObject achivementContainer;
	public Text money;
	public List<AchievementItem> achivementList = new List<AchievementItem>();
	public GameObject notificationCircle;
	public GameObject achivementPannel;

	public Text notificationCircleText;
	private int tempMony;
	private AchievementItem itemInfo;
	private int UpdatedItemIndex;
	private int tempNotificationCount;
	void Start () {
		if (money != null) {
			tempMony = Data.Instance.GetCoins ();
			money.text = tempMony + "";
		}
		GlobalConstant.notificationCount = 0;
		tempNotificationCount = GlobalConstant.notificationCount;
		InitaiteAchivement ();
		if (GlobalConstant.notificationCount == 0) {
			notificationCircle.SetActive(false);
		} else {
			notificationCircle.SetActive(true);
		}
	}

	void InitaiteAchivement(){
		for (int i = 0; i < Achievements.Length; i++) {
			GameObject itemPreFeb = Instantiate (achivementPrefeb);
			 itemInfo = itemPreFeb.GetComponent<AchievementItem> ();
			achivementList.Add (itemInfo);
			itemInfo.name.text = Achievements [i].Name;
			itemInfo.Description.text = Achievements [i].Description;
			// A row counts as complete once stored progress reaches the target. Its claim button
			// appears only if no claim flag is stored under the name prefixed with "is".
			if (Data.Instance.GetAchievementProgressData(Achievements [i].Name) >= Achievements [i].TargetProgress) {
				itemInfo.image.sprite = Achievements [i].IconComplete;
				if (Data.Instance.GetAchievemenClaim("is"+Achievements [i].Name) == false) {
					GlobalConstant.notificationCount++;
					Data.Instance.SetCalimAchivement(GlobalConstant.notificationCount);
					GlobalConstant.notificationCount = Data.Instance.GetCalimAchivement();
					itemInfo.claimBtn.SetActive(true);
				}
			} else {
				itemInfo.image.sprite = Achievements [i].IconIncomplete;
			}
			itemInfo.rewardText.text = Achievements [i].RewardPoints + "";
			itemInfo.targetP = Achievements [i].TargetProgress;
			
			if(achivementContainer != null){
				itemPreFeb.transform.SetParent(achivementContainer.transform,false);
			}
		}
	}


	void LevelUp(string achivementname){
		AchievementUpdater.Instance.Add(achivementname,1);
	}



	void Update(){
		if (tempMony != GlobalConstant.money) {
			tempMony = GlobalConstant.money;
			if (money != null) {
				money.text = GlobalConstant.money + "";
			}
		}
		if (GlobalConstant.notificationCount == 0) {
			notificationCircle.SetActive(false);
		} else {
			if(!notificationCircle.activeSelf){
				print("kkjk");
			notificationCircle.SetActive(true);
			}
		}
		
		// tempNotificationCount is copied before the rows are built, so the badge text is set on
		// the first frame when any claim is pending.
		if(tempNotificationCount != GlobalConstant.notificationCount){
			tempNotificationCount = GlobalConstant.notificationCount;
			notificationCircleText.text = GlobalConstant.notificationCount + "";
		}
	}
	public void Close(){
		achivementPannel.SetActive(false);
	}
	public void AchivemetBtn () {
		achivementPannel.SetActive(true);
	}
}
