/*
 * Shows a usable trigger for each bought car and a buy effect for each car not yet bought, then
 * turns all cars on after a delay.
 */
using System;
using UnityEngine;

public class CarActivationController : MonoBehaviour
{
	public GameObject[] triggerHandler;
	public GameObject[] ParticleBuy;
	public int[] purchasedCarList;
	public GameObject[] AllCars;
	
	private void Start ()
	{
		this.purchasedCarList = Data.Instance.GetPurchaseCarList ();
		for (int i = 0; i < this.triggerHandler.Length; i++) {
			// Slot i counts as bought when the number i is anywhere in the stored list. With {0,
			// 2}, slot 1 gets -1 and shows its buy effect. ParticleBuy needs at least as many
			// entries as triggerHandler.
			int purchasedPosition = Array.IndexOf<int> (this.purchasedCarList, i);
			if (purchasedPosition == -1) {
				this.triggerHandler [i].SetActive (false);
				this.ParticleBuy [i].SetActive (true);
			} else {
				this.triggerHandler [i].SetActive (true);
				this.ParticleBuy [i].SetActive (false);
			}
		}
		// All cars are activated 4 seconds after start.
		base.Invoke ("ActiveAllCar", 4f);
	}
	
	private void ActiveAllCar ()
	{
		for (int i = 0; i < this.AllCars.Length; i++) {
			this.AllCars [i].SetActive (true);
		}
	}
	
	/// <summary>
	/// Repeats Start's pass so slots bought later get their trigger.
	/// </summary>
	public void ShowBuyPoint ()
	{
		this.purchasedCarList = Data.Instance.GetPurchaseCarList ();
		for (int i = 0; i < this.triggerHandler.Length; i++) {
			int purchasedPosition = Array.IndexOf<int> (this.purchasedCarList, i);
			if (purchasedPosition == -1) {
				this.triggerHandler [i].SetActive (false);
				this.ParticleBuy [i].SetActive (true);
			} else {
				this.triggerHandler [i].SetActive (true);
				this.ParticleBuy [i].SetActive (false);
			}
		}
	}
}
