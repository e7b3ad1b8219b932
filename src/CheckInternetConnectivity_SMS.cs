using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Checks that the network answers by pinging address. It lives on across scenes; _instance is
/// the one that does.
/// </summary>
public class CheckInternetConnectivity_SMS : MonoBehaviour
{
	public static CheckInternetConnectivity_SMS _instance;

	/// <summary>The address pinged; set it in the scene.</summary>
	public string address = "127.0.0.1";
	/// <summary>Seconds of real time to wait for the reply.</summary>
	public float timeout = 3f;

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Pings address and calls back with whether it replied before the timeout, and the ping.
	/// </summary>
	public void CheckInternetConnection(Action<bool, Ping> callback)
	{
		StartCoroutine(PingAddress(callback));
	}

	IEnumerator PingAddress(Action<bool, Ping> callback)
	{
		Ping ping = new Ping(address);
		// Real time, not game time: the reply comes back at the network's pace whatever the
		// time scale.
		Stopwatch waited = Stopwatch.StartNew();
		while (!ping.isDone && waited.Elapsed.TotalSeconds < timeout)
		{
			yield return null;
		}
		bool reachable = ping.isDone && ping.time >= 0;
		callback(reachable, ping);
	}
}
