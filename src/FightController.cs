/*
 * Each frame, Update reads either keyboard keys or CFInput buttons, chosen by the global control
 * mode, and starts a melee punch or one of two randomly chosen kicks. Starting an attack turns the
 * character toward the camera's facing and sets an animator bool. Kicks also enable the kick
 * collider. Sound and stop methods are then scheduled with Invoke. The isPress field blocks new
 * attacks until the scheduled stop method clears it, and GlobalConstant.isAttack mirrors that
 * state for other code to read.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class FightController : MonoBehaviour
{
    private Animator animator;
	public AudioClip[] punchSound, kickSound;
	AudioSource source ;
		
	/// <summary>
	/// Enabled only between a kick's start and its KickStop or KickStop2 call, so it is active only
	/// during kicks.
	/// </summary>
	[SerializeField]private SphereCollider KickCollider ;
	[HideInInspector]public bool isPress;
	 private int runStateHash = Animator.StringToHash("Base Layer.Run");
  
	Camera TPSCamera ;
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so Range(0, 2) over this two-entry
	/// array yields 0 or 1, picking isKick or isKick2.
	/// </summary>
	int[] kickAnimStateSequence = {0,1} ;
	 int animstate ;
	void Start ()
	{   
	    animator = GetComponent<Animator>();
		source = GetComponent<AudioSource>();
		TPSCamera = Camera.main ;
		// stop walkin on water
		GlobalConstant.isWalkOnWater = false;
	}
	
	void Update ()
	{
	// Simple mode reads the keyboard with GetKey, so X and Z stay true while held; the isPress
	// checks stop a new attack from starting every frame.
	if(GameControl.manager.controlMode == ControlMode.simple)
	{
	  if(Input.GetKey(KeyCode.X))
	  {
		if(!isPress){
		
// this will make lerp effect to turn character to front
			Quaternion rot = Quaternion.Euler (0,TPSCamera.transform.rotation.eulerAngles.y + 10,0);
			// Slerp clamps its t, Time.deltaTime * 100, to 1. At 60 fps (t about 1.67), or at any
			// rate below 100 fps, the character snaps to the camera yaw plus 10 degrees in one
			// frame.
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100f);
			isPress = true;
			animator.SetBool ("isPunch", true);
			// Both punch sounds play, at 0.6 s and 1.2 s, before PunchStop at 1.4 s releases the
			// lock.
			Invoke("PunchSoundPlay1",0.6f);
			Invoke("PunchSoundPlay2",1.2f);
			Invoke ("PunchStop", 1.4f);
			GlobalConstant.isAttack = true ;
			}
            
	    }
	    
		// X is checked first, so if X and Z are held in the same frame the punch sets isPress and
		// this kick branch is skipped.
		if(Input.GetKey(KeyCode.Z))
		{
			if(!isPress)
			{
			print("caling here for kick press key borad input");
           		
			Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y + 10, 0);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100f);
			animstate = kickAnimStateSequence [Random.Range (0, kickAnimStateSequence.Length)];
			if(animstate == 0)
			{
			      
				KickCollider.enabled=true;
				isPress = true;
				animator.SetBool ("isKick", true);
				Invoke ("kickSoundPlay", 0.6f);
				Invoke ("KickStop", 0.9f);
				GlobalConstant.isAttack = true ;
			}
				else if(animstate == 1)
			{
			  KickCollider.enabled=true;
				isPress = true;
				animator.SetBool ("isKick2", true);
				Invoke ("kickSoundPlay", 0.6f);
				Invoke ("KickStop2", 0.9f);
				GlobalConstant.isAttack = true ; 
			}
						
			 }
			 
		  }
	  }
	  
	else{
		if(CFInput.GetButtonDown("punch"))
	  {
		if(!isPress){
		
// this will make lerp effect to turn character to front
			Quaternion rot = Quaternion.Euler (0,TPSCamera.transform.rotation.eulerAngles.y + 10,0);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100f);
			isPress = true;
			animator.SetBool ("isPunch", true);
			Invoke("PunchSoundPlay1",0.6f);
			Invoke("PunchSoundPlay2",1.2f);
			Invoke ("PunchStop", 1.4f);
			GlobalConstant.isAttack = true ;
			}
            
	    }
	    
		if(CFInput.GetButtonDown("kick"))
		{
			if(!isPress)
			{
			animstate = kickAnimStateSequence [Random.Range (0, kickAnimStateSequence.Length)];
			Quaternion rot = Quaternion.Euler (0, TPSCamera.transform.rotation.eulerAngles.y + 10, 0);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 100f);
			if(animstate == 0)
			{
				KickCollider.enabled=true;
				isPress = true;
				animator.SetBool ("isKick", true);
				// Kick sounds on this path are scheduled at 0.5 s, against 0.6 s on the keyboard
				// path; both paths stop at 0.9 s.
				Invoke ("kickSoundPlay", 0.5f);
				Invoke ("KickStop", 0.9f);
				GlobalConstant.isAttack = true ;
				
			}
				else if(animstate == 1)
			{
				KickCollider.enabled=true;
				isPress = true;
				animator.SetBool ("isKick2", true);
				Invoke ("kickSoundPlay", 0.5f);
				Invoke ("KickStop2", 0.9f);
				GlobalConstant.isAttack = true ; 
				
			}
			 }  
			 
		  }
		  
		}
	  
	}
	
	void PunchStop()
	{
		animator.SetBool("isPunch",false);
		isPress = false;
		GlobalConstant.isAttack = false ;
	}
	
	void PunchStop2()
	{
		animator.SetBool("isPunch2",false);
		isPress = false;
		GlobalConstant.isAttack = false ;
	}
	
	void KickStop()
	{
	  // Turns off the kick collider and clears both flags, letting the next Update start a new
	  // attack.
	  KickCollider.enabled=false;
	  animator.SetBool("isKick",false);
	  isPress = false;
	  GlobalConstant.isAttack = false ;
	}
	
	void KickStop2()
	{
	  KickCollider.enabled=false;
	  animator.SetBool("isKick2",false);
	  isPress = false;
	  GlobalConstant.isAttack = false ;
	}
	
	void kickSoundPlay()
	{
		source.PlayOneShot(kickSound[Random.Range(0,kickSound.Length)]);
	}
	
	void PunchSoundPlay1()
	{   
		source.PlayOneShot(punchSound[Random.Range(0,punchSound.Length)],1);
        }
	void PunchSoundPlay2()
	{   
		source.PlayOneShot(punchSound[Random.Range(0,punchSound.Length)],1);
        }
	
}
