/*
 * Adds progress to a named achievement in stored data and refreshes its row in the scene's
 * AchievementManager, which is looked up again on every call. The Instance property creates a
 * hosting GameObject the first time it is read.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUpdater : MonoBehaviour {
	public static AchievementUpdater instance;
	public static AchievementUpdater Instance{
		get{
			if(instance == null){
				instance = new GameObject("AchievementUpdater").AddComponent<AchievementUpdater>();
			}
			return instance;
		}
	}
	private AchievementManager achievementManager;
	private Text currentProgressTextUpdate;
	private int UpdatedItemIndex;
	public void Add(string name,float progress){
		achievementManager = FindObjectOfType<AchievementManager>();
		float oldProgress = Data.Instance.GetAchievementProgressData(name);
		Data.Instance.SetAchievementProgressData(name,oldProgress+progress);
		for(int i= 0;i<achievementManager.Achievements.Length;i++){
			if(achievementManager.Achievements[i].Name == name){
				UpdatedItemIndex = i;
			}}
			achievementManager.achivementList[UpdatedItemIndex].BarProgress();
			// Uses equality, not at-least: the icon switches and the count rises only on the call
			// that lands exactly on the target, so a step that passes over the target skips this.
			if(Data.Instance.GetAchievementProgressData(name) == achievementManager.achivementList[UpdatedItemIndex].targetP){
			achievementManager.achivementList[UpdatedItemIndex].image.sprite = achievementManager.Achievements[UpdatedItemIndex].IconComplete;
			GlobalConstant.notificationCount++;
			achievementManager.achivementList[UpdatedItemIndex].claimBtn.SetActive(true);
		}

	}
}
