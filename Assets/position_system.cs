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
					
					
							// Past five the count wraps, e.g. 7 reports 2 and 10 reports 5; after
							// the last car still racing in a round it skips the crashed cars' places.
							other.gameObject.transform.parent.gameObject.SendMessage("get_pos", (count - 1) % 5 + 1);
							if(count % 5 == 5 - VehicleParent.ccc)
								count+=VehicleParent.ccc;
					
					}
				}
			
		}
		
	}
	
	 public virtual void Main (){
	}
}
