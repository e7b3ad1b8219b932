using UnityEngine;

/// <summary>
/// Persistent game state kept in PlayerPrefs under fixed string keys; renaming a key orphans the
/// value already saved under the old one.
/// </summary>
public class Data : MonoBehaviour
{
    private static Data instance;

    private Data()
    {
    }

    public static Data Instance
    {
        get
        {
            // The instance is created with new rather than AddComponent, so it is never attached
            // to a GameObject; only its PlayerPrefs calls are used.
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
        // Defaults to false, so a pack counts as locked until SetPack1(true) has been stored.
        bool value = PlayerPrefsX.GetBool("GetPack1", false);
        return value;
    }

    public void SetPack1(bool value)
    {
        PlayerPrefsX.SetBool("GetPack1", value);
    }

    public bool GetPack2()
    {
        bool value = PlayerPrefsX.GetBool("GetPack2", false);
        return value;
    }

    public void SetPack2(bool value)
    {
		
        PlayerPrefsX.SetBool("GetPack2", value);
    }

    public bool GetPack3()
    {
       bool value = PlayerPrefsX.GetBool("GetPack3", false);
       return value;
    }

    public void SetPack3(bool value)
    {
		
      PlayerPrefsX.SetBool("GetPack3", value);
	
	}

    public bool GetPack4()
    {
        bool value = PlayerPrefsX.GetBool("GetPack4", false);
        return value;
    }

    public void SetPack4(bool value)
    {
		
        PlayerPrefsX.SetBool("GetPack4", value);
    }
    
	public bool GetMoneyReceivedOneTime()
    {
        bool value = PlayerPrefsX.GetBool("OneTimeMoney", false);
        return value;
    }

    public void SetMoneyReceivedOneTime(bool value)
    {
        PlayerPrefsX.SetBool("OneTimeMoney", value);
    }

    public int GetCoins()
    {
        // Returns 0 on a fresh install or after DeleteData removes the key.
        int coins = PlayerPrefs.GetInt("coins", 0);
        return coins;
    }

    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public int GetPlayer()
    {
        int playerIndex = PlayerPrefs.GetInt("Player", 0);
        return playerIndex;
    }

    public void SetPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player", playerIndex);
    }

    public int GetQuailty()
    {
        int index = PlayerPrefs.GetInt("qualitySetting", QualitySettings.GetQualityLevel());
        return index;
    }

    public void SetQuailty(int num)
    {
        PlayerPrefs.SetInt("qualitySetting", num);

    }

    public int GetGuns()
    {
        // -1 is the default here, unlike most getters, so a caller can tell that no gun has been
        // stored yet.
        int GunsIndex = PlayerPrefs.GetInt("Guns", -1);
        return GunsIndex;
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
        int itemId = PlayerPrefs.GetInt("purchaseItem", 0);
        return itemId;
    }

    public void SetPurchasedPlayer(int itemId)
    {
        PlayerPrefs.SetInt("purchaseItem", itemId);
    }

    public int[] GetPurchaseItemList()
    {
        // PlayerPrefsX array read with 0 as the element default and 1 as the default length; with
        // nothing stored, one slot is returned.
        int[] items = PlayerPrefsX.GetIntArray("PurchasedItem", 0, 1);
        return items;
    }

    public void SetPurchasedItemList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedItem", items);
    }
	
	public int[] GetPurchaseCarList()
    {
        // Default length is 0 here, so with nothing stored the car list comes back empty rather
        // than with one slot.
        int[] items = PlayerPrefsX.GetIntArray("PurchasedCar", 0, 0);
        return items;
    }

    public void SetPurchasedCarList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedCar", items);
    }
	

   public int getAmmo()
    {
        int ammo = PlayerPrefs.GetInt("Ammo", 0);
        return ammo;
    }

    public void SetAmmo(int ammo)
    {
        PlayerPrefs.SetInt("Ammo", ammo);
    }



    public int GetWatchVideo1()
    {
        int value = PlayerPrefs.GetInt("GetWatchVideo1", 0);
        return value;

    }
    public int GetWatchVideo2()
    {
        int value = PlayerPrefs.GetInt("GetWatchVideo2", 0);
        return value;

    }
    public int GetWatchVideo3()
    {
        int value = PlayerPrefs.GetInt("GetWatchVideo3", 0);
        return value;

    }
    public int GetWatchVideo4()
    {
        int value = PlayerPrefs.GetInt("GetWatchVideo4", 0);
        return value;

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
        int value = PlayerPrefs.GetInt("isFirstTimeRun", 0);
        return value;
    }

    public void SetFirstTimeRun(int value)
    {
        PlayerPrefs.SetInt("isFirstTimeRun", value);
    }

    public int GetToutial()
    {
	
        // The key is spelled "Toturial"; existing saves use that spelling, so it must stay as
        // written.
        int num = PlayerPrefs.GetInt("Toturial", 0);
        return num;
    }

    public void SetToutial(int num)
    {

        PlayerPrefs.SetInt("Toturial", num);
    }

    public int[] GetPurchaseGunsList()
    {
        int[] items = PlayerPrefsX.GetIntArray("PurchasedGuns", 0, 1);
        return items;
    }

    public void SetPurchaseGunsList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedGuns", items);
    }

    public int[] GetPurchaseCharacterList()
    {
        int[] items = PlayerPrefsX.GetIntArray("PurchasedCharacter", 0, 1);
        return items;
    }

    public void SetPurchaseCharacterList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedCharacter", items);
    }


    public int[] GetPurchasePentList()
    {
        int[] items = PlayerPrefsX.GetIntArray("PurchasedPent", 0, 1);
        return items;
    }

    public void SetPurchasePentList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedPent", items);
    }

    public int[] GetPurchaseMaskList()
    {
        // Like the car list, an unsaved mask list has length 0, while the gun, character, pent and
        // vehicle lists default to one slot.
        int[] items = PlayerPrefsX.GetIntArray("PurchasedMask", 0, 0);
        return items;
    }

    public void SetPurchaseMaskList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedMask", items);
    }

    public int[] GetPurchaseVehicleList()
    {
        int[] items = PlayerPrefsX.GetIntArray("PurchasedVehicle", 0, 1);
        return items;
    }

    public void SetPurchaseVehicleList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedVehicle", items);
    }

    public int GetTotalWatchVideoSkin(int index)
    {
        // One key per index, e.g. index 3 is stored under "TotalWatchVideoSkin3"; each skin keeps
        // its own ad-view count.
        int num = PlayerPrefs.GetInt("TotalWatchVideoSkin" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoSkin(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoSkin" + index, number);
    }


    public int GetTotalWatchVideoGuns(int index)
    {
        int num = PlayerPrefs.GetInt("TotalWatchVideoGun" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoGuns(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoGun" + index, number);
    }

    public int GetTotalWatchVideoCharacter(int index)
    {
        int num = PlayerPrefs.GetInt("TotalWatchVideoCharacter" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoCharacter(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoCharacter" + index, number);
    }

    public int GetTotalWatchVideoMask(int index)
    {
        int num = PlayerPrefs.GetInt("TotalWatchVideoMask" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoMask(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoMask" + index, number);
    }

    public int GetTotalWatchVideoVehicle(int index)
    {
        int num = PlayerPrefs.GetInt("TotalWatchVideoVehicle" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoVehicle(int index, int number)
    {

        PlayerPrefs.SetInt("TotalWatchVideoVehicle" + index, number);
    }

    public int GetTotalWatchVideoHair(int index)
    {
        int num = PlayerPrefs.GetInt("TotalWatchVideoHair" + index, 0);
        return num;
    }

    public void SetTotalWatchVideoHair(int index, int number)
    {
        PlayerPrefs.SetInt("TotalWatchVideoHair" + index, number);
    }


    public int GetSelectedGun()
    {
        int num = PlayerPrefs.GetInt("selectedGun", 0);
        return num;
    }

    public void SetSelectedGun(int num)
    {

        PlayerPrefs.SetInt("selectedGun", num);
    }

    public int GetSelectedSkin()
    {
        // The key is "selectedSkine"; keep that spelling so saved selections still load.
        int num = PlayerPrefs.GetInt("selectedSkine", 0);
        return num;
    }

    public void SetSelectedSkin(int num)
    {


        PlayerPrefs.SetInt("selectedSkine", num);
    }

    public int GetSelectedShirts()
    {
        int num = PlayerPrefs.GetInt("selectedShirt", 0);
        return num;
    }

    public void SetSelectedShirts(int num)
    {


        PlayerPrefs.SetInt("selectedShirt", num);
    }

    public int GetSelectedPents()
    {
        int num = PlayerPrefs.GetInt("selectedPent", 0);
        return num;
    }

    public void SetSelectedPents(int num)
    {
        PlayerPrefs.SetInt("selectedPent", num);
    }

    public int GetSelectedCharacter()
    {
        int num = PlayerPrefs.GetInt("selectedCharacter", 0);
        return num;
    }

    public void SetSelectedCharacter(int num)
    {
        PlayerPrefs.SetInt("selectedCharacter", num);
    }

    public int GetSelectedMask()
    {
        // -1 is the default, so no mask is worn until one is chosen; hair below uses the same
        // rule.
        int num = PlayerPrefs.GetInt("selectedMask", -1);
        return num;
    }

    public void SetSelectedMask(int num)
    {

        PlayerPrefs.SetInt("selectedMask", num);
    }

    public int GetSelectedVehicle()
    {
        int num = PlayerPrefs.GetInt("selectedVehicle", 0);
        return num;
    }

    public void SetSelectedVehicle(int num)
    {


        PlayerPrefs.SetInt("selectedVehicle", num);
    }


    public int GetSelectedHair()
    {
        int num = PlayerPrefs.GetInt("selectedHair", -1);
        return num;
    }

    public void SetSelectedHair(int num)
    {
        PlayerPrefs.SetInt("selectedHair", num);
    }

//Achievement Point

    public bool GetAchivementPoint(int name)
    {
       // The int is appended to the key, e.g. 5 gives "pointAchivement5".
       bool value = PlayerPrefsX.GetBool("pointAchivement" + name, false);
       return value;
    }

    public void SetAchivementPoint(int name, bool value)
    {

       PlayerPrefsX.SetBool("pointAchivement" + name, value);
    }

    public int GetCalimAchivement()
    {
        int num = PlayerPrefs.GetInt("claimAchivement", 0);
        return num;
    }

    public void SetCalimAchivement(int num)
    {

        PlayerPrefs.SetInt("claimAchivement", num);
    }

    public float GetAchievementProgressData(string name)
    {
        // The caller's string is the whole key, so achievement names must not collide with any
        // other key in this file.
        float prograss = PlayerPrefs.GetFloat(name, 0);
        return prograss;
    }

    public void SetAchievementProgressData(string name, float prograss)
    {
        PlayerPrefs.SetFloat(name, prograss);
    }
    public bool GetAchievemenClaim(string name)
    {
       // No default is passed here, so whatever default PlayerPrefsX uses applies to an unsaved
       // claim.
       bool value = PlayerPrefsX.GetBool(name);
       return value;
    }

    public void SetAchievemenClaim(string name, bool value)
    {
       PlayerPrefsX.SetBool(name, value);
    }


//Unlock Levels

public int GetUnlockLevelModeChase()
    {
        int Level = PlayerPrefs.GetInt("UnlockLevelModeChase", 0);
        return Level;
    }

    public void SetUnlockLevelModeChase(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeChase", Level);
    }
public int GetUnlockLevelModeDrive()
    {
        int Level = PlayerPrefs.GetInt("UnlockLevelModeDrive", 0);
        return Level;
    }

    public void SetUnlockLevelModeDrive(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeDrive", Level);
    }
public int GetUnlockLevelModeRace()
    {
        int Level = PlayerPrefs.GetInt("UnlockLevelModeRace", 0);
        return Level;
    }

    public void SetUnlockLevelModeRace(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModeRace", Level);
    }
public int GetUnlockLevelModeFight()
    {
        // The fight, shoot and stunt keys read "UnlockLevelMod", not "UnlockLevelMode"; saved
        // progress depends on these exact strings.
        int Level = PlayerPrefs.GetInt("UnlockLevelModFight", 0);
        return Level;
    }

    public void SetUnlockLevelModeFight(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModFight", Level);
    }
public int GetUnlockLevelModeShoot()
    {
        int Level = PlayerPrefs.GetInt("UnlockLevelModShoot", 0);
        return Level;
    }

    public void SetUnlockLevelModeShoot(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModShoot", Level);
    }
public int GetUnlockLevelModeStunt()
    {
        int Level = PlayerPrefs.GetInt("UnlockLevelModStunt", 0);
        return Level;
    }

    public void SetUnlockLevelModeStunt(int Level)
    {
        PlayerPrefs.SetInt("UnlockLevelModStunt", Level);
    }




}
