/*
 * Purchase button handler. It finds the object named MyIAPManager at Start and, on click, buys the
 * product chosen by inappNumber. Numbers 0 and 1 use their own product slot with second argument
 * 100 and 200, 5 uses slot 2 with 0, and every other number does nothing.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchased_GT : MonoBehaviour {
	public int inappNumber;
	MyIAPManager_GT inAppScript;
	void Start () {
		inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager_GT>();
	}
	
	void Update () {
		
	}
	public void Clicked()
	{

		switch(inappNumber)
		{
			case 0:
				inAppScript.BuyProductID (MyIAPManager_GT.purchaseIDController [inappNumber].purchaseID, 100);
				break;
			case 1:
				inAppScript.BuyProductID (MyIAPManager_GT.purchaseIDController [inappNumber].purchaseID, 200);
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				inAppScript.BuyProductID (MyIAPManager_GT.purchaseIDController [2].purchaseID, 0);
				break;
			case 6:
				break;
			case 7:
				break;
		}
		
	}
	
}
