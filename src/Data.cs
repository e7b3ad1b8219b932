/*
 * Persists player progress and settings through Unity's PlayerPrefs and the PlayerPrefsX helper,
 * with one key per value. Every method is a getter or setter over a fixed string key, or over a
 * key built by appending an index or id to a prefix. Getters return a stated default when the key
 * has never been written. The class holds no state of its own beyond the lazily created shared
 * instance, so callers reach it through Instance and any two instances read the same stored data.
 * Key spellings are the storage contract: changing one makes previously saved values unreachable.
 */
using UnityEngine;

public class Data : MonoBehaviour
{
    /// <summary>
    /// Shared object handed out by Instance; it stays null until the first access.
    /// </summary>
    private static Data instance;

    private Data()
    {
    }

    public static Data Instance
    {
        get
        {
            // Built on the first read of Instance; every later read returns that same object.
            if (instance == null)
            {
                instance = new Data();
            }
            return instance;
        }
    }

    //Items Is Unlocked Or Not
    public bool GetPack1()
    {
        // Pack flags default to false, so a fresh install reports every pack as locked until the
        // matching setter stores true.
        return PlayerPrefsX.GetBool("GetPack1", false);
    }

    public void SetPack1(bool value)
    {
        PlayerPrefsX.SetBool("GetPack1", value);
    }

    public bool GetPack2()
    {
        return PlayerPrefsX.GetBool("GetPack2", false);
    }

    public void SetPack2(bool value)
    {
		
        PlayerPrefsX.SetBool("GetPack2", value);
    }

    public bool GetPack3()
    {
       return PlayerPrefsX.GetBool("GetPack3", false);
    }

    public void SetPack3(bool value)
    {
		
      PlayerPrefsX.SetBool("GetPack3", value);
	
	}

    public bool GetPack4()
    {
        return PlayerPrefsX.GetBool("GetPack4", false);
    }

    public void SetPack4(bool value)
    {
		
        PlayerPrefsX.SetBool("GetPack4", value);
    }
    
	public bool GetMoneyReceivedOneTime()
    {
        // A separate one-time flag under the key OneTimeMoney; it reads false until
        // SetMoneyReceivedOneTime(true) has been stored.
        return PlayerPrefsX.GetBool("OneTimeMoney", false);
    }

    public void SetMoneyReceivedOneTime(bool value)
    {
        PlayerPrefsX.SetBool("OneTimeMoney", value);
    }

    public int GetCoins()
    {
        // Coins default to 0. DeleteData removes this key, so after it runs the balance reads 0
        // again.
        return PlayerPrefs.GetInt("coins", 0);
    }

    public void SetCoins(int coins)
    {
        // Like every setter here, this only writes to PlayerPrefs and does not call
        // PlayerPrefs.Save, so the value reaches disk when Unity next saves prefs, for example on
        // a normal quit.
        PlayerPrefs.SetInt("coins", coins);
    }

    public int GetPlayer()
    {
        return PlayerPrefs.GetInt("Player", 0);
    }

    public void SetPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player", playerIndex);
    }

    public int GetQuailty()
    {
        // With no stored choice, this falls back to the quality level Unity is currently using, so
        // the first read reflects the active level rather than a fixed number.
        return PlayerPrefs.GetInt("qualitySetting", QualitySettings.GetQualityLevel());
    }

    public void SetQuailty(int level)
    {
        PlayerPrefs.SetInt("qualitySetting", level);

    }

    public int GetGuns()
    {
        // Returns -1 when nothing is stored, a value no array index can take, unlike the 0 default
        // of most other getters.
        return PlayerPrefs.GetInt("Guns", -1);
    }

    public void SetGuns(int GunIndex)
    {
        PlayerPrefs.SetInt("Guns", GunIndex);
    }

	
	//Delete All Data
	 public void DeleteData()
    {
		//Delete Coins
        PlayerPrefs.DeleteKey("coins");
		//Delete Guns
		PlayerPrefs.DeleteKey("PurchasedGuns");
		//Delete Purchased Item
		PlayerPrefs.DeleteKey("PurchasedItem");
		//Delete Ammo
		PlayerPrefs.DeleteKey("Ammo");
    }

    public int GetPurchasedPlayer()
    {
        // Uses the key purchaseItem, which is distinct from the PurchasedItem array key read by
        // GetPurchaseItemList and removed by DeleteData. DeleteData leaves this key in place.
        return PlayerPrefs.GetInt("purchaseItem", 0);
    }

    public void SetPurchasedPlayer(int itemId)
    {
        PlayerPrefs.SetInt("purchaseItem", itemId);
    }

    public int[] GetPurchaseItemList()
    {
        // The last two arguments passed to GetIntArray differ between lists: 0, 1 here and for
        // guns, characters, pents and vehicles, but 0, 0 for the car and mask lists.
        return PlayerPrefsX.GetIntArray("PurchasedItem", 0, 1);
    }

    public void SetPurchasedItemList(int[] items)
    {
        // Stores the passed array under PurchasedItem. There is no per-entry setter, so a change
        // means reading the list, editing it and writing the full array back.
        PlayerPrefsX.SetIntArray("PurchasedItem", items);
    }
	
	public int[] GetPurchaseCarList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedCar", 0, 0);
    }

    public void SetPurchasedCarList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedCar", items);
    }
	

   public int getAmmo()
    {
        return PlayerPrefs.GetInt("Ammo", 0);
    }

    public void SetAmmo(int ammo)
    {
        PlayerPrefs.SetInt("Ammo", ammo);
    }



    public int GetWatchVideo1()
    {
        // Each watch-video counter has its own fixed key and starts at 0; the getter and setter
        // for each of slots 1 to 4 are matched only by using the same key string.
        return PlayerPrefs.GetInt("GetWatchVideo1", 0);

    }
    public int GetWatchVideo2()
    {
        return PlayerPrefs.GetInt("GetWatchVideo2", 0);

    }
    public int GetWatchVideo3()
    {
        return PlayerPrefs.GetInt("GetWatchVideo3", 0);

    }
    public int GetWatchVideo4()
    {
        return PlayerPrefs.GetInt("GetWatchVideo4", 0);

    }

    public void SetWatchVideo1(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo1", value);
    }
    public void SetWatchVideo2(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo2", value);
    }
    public void SetWatchVideo3(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo3", value);
    }
    public void SetWatchVideo4(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo4", value);
    }

    public int GetFirestTimeRun()
    {
        // The method names are spelled differently, but the getter and setter share the key
        // isFirstTimeRun, which reads 0 until some value is stored.
        return PlayerPrefs.GetInt("isFirstTimeRun", 0);
    }

    public void SetFirstTimeRun(int value)
    {
        PlayerPrefs.SetInt("isFirstTimeRun", value);
    }

    public int GetToutial()
    {
	
        // The stored key is spelled Toturial and must stay exactly that way for existing saves to
        // be found.
        return PlayerPrefs.GetInt("Toturial", 0);
    }

    public void SetToutial(int value)
    {

        PlayerPrefs.SetInt("Toturial", value);
    }

    public int[] GetPurchaseGunsList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedGuns", 0, 1);
    }

    public void SetPurchaseGunsList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedGuns", items);
    }

    public int[] GetPurchaseCharacterList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedCharacter", 0, 1);
    }

    public void SetPurchaseCharacterList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedCharacter", items);
    }


    public int[] GetPurchasePentList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedPent", 0, 1);
    }

    public void SetPurchasePentList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedPent", items);
    }

    public int[] GetPurchaseMaskList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedMask", 0, 0);
    }

    public void SetPurchaseMaskList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedMask", items);
    }

    public int[] GetPurchaseVehicleList()
    {
        return PlayerPrefsX.GetIntArray("PurchasedVehicle", 0, 1);
    }

    public void SetPurchaseVehicleList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedVehicle", items);
    }

    public int GetTotalWatchVideoSkin(int index)
    {
        // Per-item counter keys are the prefix plus the index, so index 3 reads
        // TotalWatchVideoSkin3. Each index holds its own independent value, starting at 0.
        return PlayerPrefs.GetInt("TotalWatchVideoSkin" + index, 0);
    }

    public void SetTotalWatchVideoSkin(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoSkin" + index, number);
    }


    public int GetTotalWatchVideoGuns(int index)
    {
        // Gun counters use the singular prefix TotalWatchVideoGun, so index 2 gives
        // TotalWatchVideoGun2, which the setter below must match.
        return PlayerPrefs.GetInt("TotalWatchVideoGun" + index, 0);
    }

    public void SetTotalWatchVideoGuns(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoGun" + index, number);
    }

    public int GetTotalWatchVideoCharacter(int index)
    {
        return PlayerPrefs.GetInt("TotalWatchVideoCharacter" + index, 0);
    }

    public void SetTotalWatchVideoCharacter(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoCharacter" + index, number);
    }

    public int GetTotalWatchVideoMask(int index)
    {
        return PlayerPrefs.GetInt("TotalWatchVideoMask" + index, 0);
    }

    public void SetTotalWatchVideoMask(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoMask" + index, number);
    }

    public int GetTotalWatchVideoVehicle(int index)
    {
        return PlayerPrefs.GetInt("TotalWatchVideoVehicle" + index, 0);
    }

    public void SetTotalWatchVideoVehicle(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoVehicle" + index, number);
    }

    public int GetTotalWatchVideoHair(int index)
    {
        return PlayerPrefs.GetInt("TotalWatchVideoHair" + index, 0);
    }

    public void SetTotalWatchVideoHair(int index, int number)
    {
        PlayerPrefs.SetInt("TotalWatchVideoHair" + index, number);
    }


    public int GetSelectedGun()
    {
        return PlayerPrefs.GetInt("selectedGun", 0);
    }

    public void SetSelectedGun(int index)
    {

        PlayerPrefs.SetInt("selectedGun", index);
    }

    public int GetSelectedSkin()
    {
        // Skin selection lives under selectedSkine; the getter and setter use the same spelling,
        // so they stay in step.
        return PlayerPrefs.GetInt("selectedSkine", 0);
    }

    public void SetSelectedSkin(int index)
    {


        PlayerPrefs.SetInt("selectedSkine", index);
    }

    public int GetSelectedShirts()
    {
        return PlayerPrefs.GetInt("selectedShirt", 0);
    }

    public void SetSelectedShirts(int index)
    {


        PlayerPrefs.SetInt("selectedShirt", index);
    }

    public int GetSelectedPents()
    {
        return PlayerPrefs.GetInt("selectedPent", 0);
    }

    public void SetSelectedPents(int index)
    {
        PlayerPrefs.SetInt("selectedPent", index);
    }

    public int GetSelectedCharacter()
    {
        return PlayerPrefs.GetInt("selectedCharacter", 0);
    }

    public void SetSelectedCharacter(int index)
    {
        PlayerPrefs.SetInt("selectedCharacter", index);
    }

    public int GetSelectedMask()
    {
        // Mask and hair selections default to -1 instead of 0, so an unset choice can be told
        // apart from the item at index 0.
        return PlayerPrefs.GetInt("selectedMask", -1);
    }

    public void SetSelectedMask(int index)
    {

        PlayerPrefs.SetInt("selectedMask", index);
    }

    public int GetSelectedVehicle()
    {
        return PlayerPrefs.GetInt("selectedVehicle", 0);
    }

    public void SetSelectedVehicle(int index)
    {


        PlayerPrefs.SetInt("selectedVehicle", index);
    }


    public int GetSelectedHair()
    {
        return PlayerPrefs.GetInt("selectedHair", -1);
    }

    public void SetSelectedHair(int index)
    {
        PlayerPrefs.SetInt("selectedHair", index);
    }

//Achievement Point

    public bool GetAchivementPoint(int id)
    {
       // Each achievement id gets its own flag key, so id 5 reads pointAchivement5, which is false
       // until set.
       return PlayerPrefsX.GetBool("pointAchivement" + id, false);
    }

    public void SetAchivementPoint(int id, bool value)
    {

       PlayerPrefsX.SetBool("pointAchivement" + id, value);
    }

    public int GetCalimAchivement()
    {
        // A single counter under claimAchivement, default 0, separate from the per-achievement
        // flags above.
        return PlayerPrefs.GetInt("claimAchivement", 0);
    }

    public void SetCalimAchivement(int count)
    {

        PlayerPrefs.SetInt("claimAchivement", count);
    }

    public float GetAchievementProgressData(string name)
    {
        // The caller's name is used as the key verbatim, with no prefix, so it must not match any
        // other key in this class or it will overwrite that value. Names never set read as 0.
        return PlayerPrefs.GetFloat(name, 0);
    }

    public void SetAchievementProgressData(string name, float prograss)
    {
        PlayerPrefs.SetFloat(name, prograss);
    }
    public bool GetAchievemenClaim(string name)
    {
       return PlayerPrefsX.GetBool(name);
    }

    public void SetAchievemenClaim(string name, bool value)
    {
       PlayerPrefsX.SetBool(name, value);
    }


//Unlock Levels

public int GetUnlockLevelModeChase()
    {
        // Each mode's unlocked level starts at 0. The Chase, Drive and Race keys contain
        // UnlockLevelMode, while the Fight, Shoot and Stunt keys use UnlockLevelMod, and both
        // forms must be kept exactly as written.
        return PlayerPrefs.GetInt("UnlockLevelModeChase", 0);
    }

    public void SetUnlockLevelModeChase(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeChase", Level);
    }
public int GetUnlockLevelModeDrive()
    {
        return PlayerPrefs.GetInt("UnlockLevelModeDrive", 0);
    }

    public void SetUnlockLevelModeDrive(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeDrive", Level);
    }
public int GetUnlockLevelModeRace()
    {
        return PlayerPrefs.GetInt("UnlockLevelModeRace", 0);
    }

    public void SetUnlockLevelModeRace(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeRace", Level);
    }
public int GetUnlockLevelModeFight()
    {
        return PlayerPrefs.GetInt("UnlockLevelModFight", 0);
    }

    public void SetUnlockLevelModeFight(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModFight", Level);
    }
public int GetUnlockLevelModeShoot()
    {
        return PlayerPrefs.GetInt("UnlockLevelModShoot", 0);
    }

    public void SetUnlockLevelModeShoot(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModShoot", Level);
    }
public int GetUnlockLevelModeStunt()
    {
        return PlayerPrefs.GetInt("UnlockLevelModStunt", 0);
    }

    public void SetUnlockLevelModeStunt(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModStunt", Level);
    }




}
