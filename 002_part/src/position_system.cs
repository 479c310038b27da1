using UnityEngine;


[System.Serializable]

public class position_system : MonoBehaviour{
	
	/// <summary>
	/// Counts front colliders crossing this trigger; only cars whose parent name contains "Clone"
	/// are told their place.
	/// </summary>
	int count = 0;
	 public virtual void Start (){
	}
	
	
	
	 public virtual void  Update (){
		
			
	}
	
	
	
	 public virtual void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.name.Contains("frontcol"))
		{
			count += 1;
			if(other.gameObject.transform.parent.gameObject.name.Contains("Clone"))
				{
					if(count <= 5){
							other.gameObject.transform.parent.gameObject.SendMessage("get_pos", count);
					}else{
					
					
							// Past five the count wraps, e.g. 7 reports 2, then drops by the
							// crashed car count.
							other.gameObject.transform.parent.gameObject.SendMessage("get_pos", count % 5);
							count-=VehicleParent.ccc;
					
					}
				}
			
		}
		
	}
	
	 public virtual void Main (){
	}
}
