/*
 * Holds one achievement's inspector-set data: display text, both icons, coin reward, progress
 * target and a hidden earned flag.
 */
using UnityEngine;

[System.Serializable]
public class Achievement {
    public string Name;
	public string Description;
	public Sprite  IconIncomplete;
	public Sprite IconComplete;
	public int RewardPoints;
	public float TargetProgress;    
    public bool Secret;

    [HideInInspector]
    public bool Earned = false;
    private float currentProgress;
}
