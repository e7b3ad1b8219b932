using System.Collections.Generic;
using UnityEngine;

//This Component is Use To Activate Enemy Based On Collision.
public class EnemyActivater : MonoBehaviour {
/// <summary>
/// Enemies woken when the player or the player's vehicle enters this trigger.
/// </summary>
public List<AICharacterControl> nearObjController = new List<AICharacterControl>();
  public float raduis=3f;
	void Start () {
	}

    //To Activate the Enemy We Need To Enter His Collider Raduis By Player Or By Player Vehicle.
	void OnTriggerEnter(Collider other) {
        print("11111111111");
		// With an empty list, no enemy is touched at all.
		if(nearObjController.Count>0)
		{
			if(other.gameObject.tag=="Vehicle")
			{

			 AIVehicle veh=other.GetComponent<AIVehicle>();
			 // A "Vehicle" only counts when its AIVehicle reports Player status; AI traffic
			 // passing through wakes nobody.
			 if(veh!=null && veh.vehicleStatus==VehicleStatus.Player)
			 {
			for(int i=0;i<=nearObjController.Count-1;i++)
			 {
            nearObjController[i].activeEnemy=true;
			 }
			 }  
			}
			
			
			if(other.gameObject.tag=="Player" ||other.gameObject.tag=="P_Vehicle")
			{
				for(int i=0;i<=nearObjController.Count-1;i++)
				{
				 // The object is activated before the flag is set, so enemies placed inactive in
				 // the scene are switched on too.
				 nearObjController[i].gameObject.SetActive(true);
                 nearObjController[i].activeEnemy=true;
				}    
			}
			
		}    
		
	 }
	
}
