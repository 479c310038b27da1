/*
 * Handles hits and track triggers for a vehicle: named projectiles push its rigidbody and lower
 * power, and lap-line triggers raise the lap. Each new value is sent by SendMessage to this
 * GameObject.
 */
using UnityEngine;


[System.Serializable]

public class LapCounter : MonoBehaviour{
	
	float power = .5f;
	
	int lap = 1;
	bool lap_inc;
	 public virtual void Start (){
	}
	
	
	
	 public virtual void  Update (){
		
			
	}
	 public virtual void OnCollisionEnter(Collision other) {
		if(other.gameObject.name.Contains("mgun"))
		{
			this.rigidbody.AddForce(0,10000,0, ForceMode.Impulse);
			
			power-=0.02f;
			this.gameObject.SendMessage("power_get", power);		
		}
		else if(other.gameObject.name.Contains("rl_bullet"))
		{
			this.rigidbody.AddForce(transform.TransformDirection(Vector3.up), ForceMode.Impulse);
			
			power-=0.2f;
			this.gameObject.SendMessage("power_get", power);
		}
		
	}
	
	
	 public virtual void OnTriggerEnter(Collider other) {
		
		
		if(other.gameObject.name.Contains("cl_line"))
		{
			// lap_inc lets only the first cl_line entry count until a cl_refresh trigger clears
			// it.
			if(lap_inc == false)
			{
				lap++;
				this.gameObject.SendMessage("lap_num", lap);	
			}
			lap_inc = true;
		}
		if(other.gameObject.name.Contains("cl_refresh")){
			lap_inc = false;
		}
		
	}
	
	
	 public virtual void Main (){
	}
}
