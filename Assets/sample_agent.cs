/*
 * Steers an opponent car with a NavMeshAgent toward one of three targets, switched by fir_target,
 * sec_target and thi_target, and only while VehicleParent.shuru_karo is true. Hit coroutines
 * disable the agent briefly, and crashh or gcomplete stop it.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]

public class sample_agent : MonoBehaviour{
	
	Transform target;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	
	NavMeshAgent agent;
	
	public GameObject crashEffectPrefab;
	
	GameObject paag;
	
	bool hurt;
	
	bool crash;
	
	bool aho;
	
	float speet;
	
	 public virtual void Start (){
		// Cleared at start so no agent moves until other code sets it.
		VehicleParent.shuru_karo = false;
		target = target1;
		agent = GetComponent("NavMeshAgent") as NavMeshAgent;
	}
	
	 public virtual IEnumerator jerk(){
		hurt = true;
		agent.enabled = false;
		agent.acceleration = 0;
		yield return new WaitForSeconds(0.2f);
		hurt = false;
		agent.enabled = true;
	}
	
	 public virtual void aiwen (){
		agent.speed = agent.speed/4;
		aho = true;
	}
	
	 /// <summary>
	 /// After one second, disables the agent and leaves hurt set, so Update stops steering unless a
	 /// later jerk or rljerk clears it.
	 /// </summary>
	 public virtual IEnumerator gcomplete(){
		yield return new WaitForSeconds(1);
		hurt = true;
		agent.enabled = false;
		agent.acceleration = 0;
	}
	
	 public virtual void crashh(){
		
		// Guarded so ccc, whose places the position count skips, rises once per car and only one
		// crash effect spawns.
		if(crash == false)
		{
			VehicleParent.ccc++;
			paag = Instantiate(crashEffectPrefab, transform.position, Quaternion.identity) as GameObject;
			paag.transform.parent = this.gameObject.transform;
			paag.transform.localPosition = Vector3.zero;
		}
		
		crash = true;
		
	}
	
	 public virtual IEnumerator rljerk(){
		hurt = true;
		agent.enabled = false;
		agent.acceleration = 0;
		this.rigidbody.AddForce(transform.TransformDirection(Vector3.up), ForceMode.Impulse);
		yield return new WaitForSeconds(0.2f);
		hurt = false;
		agent.enabled = true;
	}
	
	
	 public virtual void fir_target (){
		target = target1;
	}
	 public virtual void sec_target (){
		target = target2;
	}
	 public virtual void thi_target (){
		target = target3;
	}
	
	 public virtual void Update (){
		
		// A crash disables the agent again every frame, so jerk and rljerk cannot restart it.
		if(crash)
		{
			hurt = true;
			agent.enabled = false;
			agent.acceleration = 0;
		}
		
		
		if(hurt == false)
		{
			if(VehicleParent.shuru_karo)
			{
				if(agent.enabled == false)
					agent.enabled = true;
				// speet stores the first speed seen after the start flag and caps speed from then
				// on. After aiwen quarters a speed of 20 to 5, aho adds 1 per frame, reaching 20
				// again after 15 frames.
				if(speet == 0)
					speet = agent.speed;
				if(aho == true)
				   	agent.speed = agent.speed + 1;
				agent.speed = Mathf.Clamp(agent.speed, 0, speet);
				
				// Acceleration climbs by 0.08 or 0.1 per frame depending on the name and is
				// clamped to 50, so at 0.1 it takes 500 frames from 0; a name matching none keeps
				// its value.
				if(this.gameObject.name.Contains("mastang"))
					agent.acceleration = agent.acceleration + 0.08f;
				else if(this.gameObject.name.Contains("suv"))
					agent.acceleration = agent.acceleration + 0.1f;
				else if(this.gameObject.name.Contains("long"))
					agent.acceleration = agent.acceleration + 0.1f;
				else if(this.gameObject.name.Contains("white"))
					agent.acceleration = agent.acceleration + 0.1f;
				else if(this.gameObject.name.Contains("yellow"))
					agent.acceleration = agent.acceleration + 0.1f;
				agent.acceleration = Mathf.Clamp(agent.acceleration, 0, 50);
				
				agent.SetDestination(target.position);
			}
			else
				agent.enabled = false;
		}
			
	}
	
	 public virtual void Main (){
	}
}
