/*
 * Drives the level picker for one mode: each time the panel is enabled it unlocks buttons up to
 * the saved unlock index for that mode, and a button click stores the chosen level in
 * GlobalConstant.currentLevel. Start publishes the highest level index for chase, shooting and
 * stunt through static fields. The back button returns to the mode selection panel.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public enum Mode { Chasing, Driving, Shooting, Racing, Fighting, OpenWorld, Stunt }
    public Mode mode;
    public GameObject[] levelButtons;
    public GameObject[] locksImg;
    public GameObject modeSelection;

    private int currentlevel;
    private int unlocklevel;
    public static int totalChaseLevel;
    public static int totalShootingLevel;
    public static int totalStuntLevel;
    public SoundManger soundmanager;

    private void Start()
    {
        if (mode == Mode.Chasing)
        {
            // Length minus one is the highest zero-based index, so ten buttons give 9; the field
            // stays 0 until a panel of that mode has started.
            totalChaseLevel = levelButtons.Length - 1;
        }
        if (mode == Mode.Shooting)
        {
            totalShootingLevel = levelButtons.Length - 1;
        }
        if (mode == Mode.Stunt)
        {
            totalStuntLevel = levelButtons.Length - 1;
        }
    }

    /// <summary>
    /// Runs on every enable, before Start the first time, and looks up the sound manager after
    /// unlocking, replacing any inspector value.
    /// </summary>
    private void OnEnable()
    {

        UnlockLevel();
        soundmanager = FindObjectOfType<SoundManger>();
    }

    private void UnlockLevel()
    {
        switch (mode)
        {
            case Mode.Chasing:
                int unLockLevelChase = Data.Instance.GetUnlockLevelModeChase();
                print(unLockLevelChase + "unlockLevelChaseMode");
                // The bound is inclusive: a saved value of 2 opens buttons 0, 1 and 2, so the
                // saved value must stay below the length of both arrays.
                for (int i = 0; i <= unLockLevelChase; i++)
                {
                    levelButtons[i].SetActive(true);
                    locksImg[i].SetActive(false);
                }
                break;

            // Driving mode opens no buttons.
            case Mode.Driving:

                break;

            case Mode.Shooting:
                int unLockLevelShoot = Data.Instance.GetUnlockLevelModeShoot();
                print(unLockLevelShoot + "unlockLevelShootMode");
                for (int i = 0; i <= unLockLevelShoot; i++)
                {
                    levelButtons[i].SetActive(true);
                    locksImg[i].SetActive(false);
                }
                break;
            case Mode.Racing:
                int unLockLevelRace = Data.Instance.GetUnlockLevelModeRace();
                for (int i = 0; i <= unLockLevelRace; i++)
                {
                    levelButtons[i].SetActive(true);
                    locksImg[i].SetActive(false);
                }
                break;
            case Mode.Fighting:
                int unLockLevelFight = Data.Instance.GetUnlockLevelModeFight();
                for (int i = 0; i <= unLockLevelFight; i++)
                {
                    levelButtons[i].SetActive(true);
                    locksImg[i].SetActive(false);
                }
                break;
            case Mode.Stunt:
                int unLockLevelStunt = Data.Instance.GetUnlockLevelModeStunt();
                for (int i = 0; i <= unLockLevelStunt; i++)
                {
                    levelButtons[i].SetActive(true);
                    locksImg[i].SetActive(false);
                }
                break;
        }
    }
    public void levelBtnClick(int levelnum)
    {
        GlobalConstant.currentLevel = levelnum;
        soundmanager.BtnClickSound();
    }

    public void BtnBack()
    {
        modeSelection.SetActive(true);
        gameObject.SetActive(false);
        soundmanager.BtnClickSound();
    }
}
