/// <summary>
/// What an in-app product grants; MyIAPManager_GT groups the products by it.
/// </summary>
public enum ItemType
{
	Gold,
	Cash,
	Pack,
	UnlockAll,
	RemoveAds
}
