// Stand-in for the HWR weapon system kit (HWRWeaponSystem): the weapon controller a character
// fires through and the object pool that spawns short-lived effects.
using UnityEngine;

namespace HWRWeaponSystem
{
	/// <summary>
	/// The weapons a character carries: which ones it owns and which one fires.
	/// </summary>
	public class WeaponController : MonoBehaviour
	{
		/// <summary>Indices of the weapons the player owns.</summary>
		public int[] purchaseWeaponList = new int[0];
		/// <summary>Index of the weapon that fires.</summary>
		public int CurrentWeapon;

		/// <summary>Fires the weapon at index, which becomes the current weapon.</summary>
		public void LaunchWeapon(int index)
		{
			CurrentWeapon = index;
		}
	}

	/// <summary>
	/// The kit's manager: it makes its ObjectPool reachable through WeaponSystem.Pool.
	/// </summary>
	public class WeaponSystem : MonoBehaviour
	{
		public static ObjectPool Pool;

		void Awake()
		{
			Pool = GetComponent<ObjectPool>();
			if (Pool == null)
				Pool = gameObject.AddComponent<ObjectPool>();
		}
	}

	/// <summary>
	/// Spawns copies of a prefab that remove themselves after their life time.
	/// </summary>
	public class ObjectPool : MonoBehaviour
	{
		public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, float lifeTime)
		{
			if (prefab == null)
				return null;
			GameObject copy = UnityEngine.Object.Instantiate(prefab, position, rotation);
			if (lifeTime > 0f)
				UnityEngine.Object.Destroy(copy, lifeTime);
			return copy;
		}
	}
}
