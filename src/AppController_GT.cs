using UnityEngine;

/// <summary>
/// App-wide ad state. adShowing is set by Lovin_GT from the AppLovin events.
/// </summary>
public class AppController_GT : MonoBehaviour
{
	public static bool adShowing;
}
