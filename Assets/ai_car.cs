/*
 * Runs an opponent car's guns and its side of the race. Start reads the saved mode and turns the
 * bandooq objects on in mode 1. In mode 1, once lap passes 1, Update casts a ray ahead and, while
 * it keeps hitting a frontcol or rearcol collider, starts a fire1_call burst every 0.1 s. Bullet
 * hits drain power until crash is set, after which new bursts spawn nothing. Trigger crossings
 * count laps, end the race through SendMessage and switch targets.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ai_car : MonoBehaviour{

	
public GameObject fire1;
public GameObject fire2;
public GameObject spf1;
public GameObject spf2;
public GameObject spf3;
public GameObject spf4;
public GameObject bandooq1;
public GameObject bandooq2;
public GameObject bandooq3;
public GameObject bandooq4;

/// <summary>
/// Starts at 1; in mode 1, aiming begins above 1 and the fire2 weapon is used above 2.
/// </summary>
private int lap = 1;
private bool lap_inc = false;
/// <summary>
/// Damage reserve, kept within 0 to 0.5 by Update; each mgun hit takes 0.02 and each rl_bullet hit
/// 0.2.
/// </summary>
private float power = 0.5f;
private bool can_fire = false;
private bool crash = false;
private float sight_time = 0.0f;
private int mode;
private GameObject my_car;

// Use this for initialization
void Start ()
{
// With nothing saved this is 0, which matches no branch, so the bandooq objects keep their scene
// state.
mode = PlayerPrefs.GetInt("mode", 0);
// Mode 1 shows the guns and is the only mode that aims and fires in Update; modes 2 and 3 hide
// them.
if(mode==1)
{
		
			if(bandooq1!=null)
		bandooq1.SetActive(true);
	
			if(bandooq2!=null)
		bandooq2.SetActive(true);
	
			if(bandooq3!=null)
		bandooq3.SetActive(true);	
	
			if(bandooq4!=null)
		bandooq4.SetActive(true);
	}
else if(mode==2)
{
		
			if(bandooq1!=null)
		bandooq1.SetActive(false);
	
			if(bandooq2!=null)
		bandooq2.SetActive(false);
	
			if(bandooq3!=null)
		bandooq3.SetActive(false);	
	
			if(bandooq4!=null)
		bandooq4.SetActive(false);
	}
else if(mode==3)
{
		
			if(bandooq1!=null)
		bandooq1.SetActive(false);
	
			if(bandooq2!=null)
		bandooq2.SetActive(false);
	
			if(bandooq3!=null)
		bandooq3.SetActive(false);	
	
			if(bandooq4!=null)
		bandooq4.SetActive(false);
	}
}		
	
// Update is called once per frame
	void Update ()
	{
		 // Looked up by tag every frame until found, because OnTriggerEnter sends the race-end
		 // message to it.
		 if(my_car == null)
		my_car = GameObject.FindGameObjectWithTag("my_car");
		
		// A negative power is lifted back to 0 here, so after a crash each further hit takes it to
		// 0 or below again and sends crashh again.
		power = Mathf.Clamp(power, 0.0f, 0.5f);
		
		
		if(lap > 1 && mode==1)
			{
				
				RaycastHit hit;

    			Debug.DrawRay(transform.TransformPoint(Vector3.forward*3), transform.TransformDirection(Vector3.forward) * 100, Color.green);
				// Casts from three local units ahead of the car along its forward axis, up to 100
				// units; with no hit, hit.transform stays null.
				Physics.Raycast(transform.TransformPoint(Vector3.forward*3), transform.TransformDirection(Vector3.forward), out hit, 100);
					if(hit.transform!=null)
				{
				
				
					// Only names containing frontcol or rearcol count as a target; a hit on
					// anything else leaves sight_time as it is, and only a miss resets it.
					if( hit.collider.transform.gameObject.name.Contains("frontcol") || hit.collider.transform.gameObject.name.Contains("rearcol"))
					{
					// sight_time builds while the target stays in sight; each 0.1 s starts a new burst,
					// so bursts can overlap.
					sight_time = sight_time + Time.deltaTime;
					if(sight_time >= 0.1f)
					{
					sight_time = 0.0f;
						StartCoroutine(fire1_call());
					}
					
					}
					
				}
				else
				sight_time = 0.0f;
			
			
			}
	
	
	}
	
	/// <summary>
	/// Beyond lap 2 it spawns fire2 once, or twice for a suv; otherwise six fire1 shots alternate
	/// spf1 and spf2, 0.2 s apart, so a burst lasts 1 s. crash is checked only on entry, so a burst
	/// already running finishes after a crash.
	/// </summary>
	IEnumerator fire1_call()
	{
	if(!crash)
	{
	if(lap > 2)
		{
		UnityEngine.Object.Instantiate(fire2, spf3.transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
	
			if(gameObject.name.Contains("suv"))
				UnityEngine.Object.Instantiate(fire2, spf4.transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
	}
	
     else if(gameObject.name.Contains("long"))
	{
	 
	 // Pitch offset on x depends on the name: long cars fire at +2 degrees, white cars at +1 and
	 // any other car at -1.
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
	 yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
		yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 2.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	
	}
	
	
	else
	if(gameObject.name.Contains("white"))
	{
	 
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
	 yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
		yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x + 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	
	}
	else
	{
	 
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
	 yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	 
		yield return new WaitForSeconds(0.2f);
	 UnityEngine.Object.Instantiate(fire1, spf1.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
     yield return new WaitForSeconds(0.2f);
     UnityEngine.Object.Instantiate(fire1, spf2.transform.position, Quaternion.Euler(transform.eulerAngles.x - 1.0f, transform.eulerAngles.y, transform.eulerAngles.z));
	
	}
	
	}
	
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.name.Equals("long car(Clone)"))
			gameObject.SendMessage("aiwen");
		else if(other.gameObject.name.Equals("mastang(Clone)"))
			gameObject.SendMessage("aiwen");
		else if(other.gameObject.name.Equals("suv(Clone)"))
			gameObject.SendMessage("aiwen");
		else if(other.gameObject.name.Equals("white car(Clone)"))
			gameObject.SendMessage("aiwen");
		else if(other.gameObject.name.Equals("yellow cab(Clone)"))
			gameObject.SendMessage("aiwen");
			
			
	if(other.gameObject.name.Contains("mgun"))
		{
			gameObject.SendMessage("jerk");
		 	// From 0.5, crashh is sent once power reaches 0 or below.
		 	power = power - 0.02f;
			if(power <= 0)
			{
			crash = true;
			gameObject.SendMessage("crashh");
			}
		}
		else if(other.gameObject.name.Contains("rl_bullet"))
		{
			gameObject.SendMessage("rljerk");
			// Rockets hit harder: 0.5 becomes 0.3, then about 0.1, and the third hit takes power
			// below 0 and crashes the car.
			power = power - 0.2f;
			if(power <= 0)
			{
			crash = true;
			gameObject.SendMessage("crashh");
			}
		}

		
		
		
	}
	
	void OnTriggerEnter(Collider other) 
	{
	// The crossing counts only while lap_inc is clear; every cl_line entry sets it, and only a
	// cl_refresh entry clears it.
	if(other.gameObject.name.Contains("cl_line"))
	{if(!lap_inc)
				if(mode == 1)
					{if(lap>=4)
							{
				     			my_car.SendMessage("ap_har_gye");
								gameObject.SendMessage("gcomplete");
							}
							else
								lap = lap + 1;
					}
				else if(mode == 2)
				{
					// lap rises only in mode 1, so in modes 2 and 3 the first counted crossing
					// ends the race.
					if(lap>=1)
						{
							my_car.SendMessage("ap_har_gye");
								gameObject.SendMessage("gcomplete");
							}
				}
				else if(mode == 3)
				{
					if(lap>=1)
						{
							my_car.SendMessage("ap_har_gye");
								gameObject.SendMessage("gcomplete");
							}
				}
			lap_inc = true;
			
		
	
	}
	// Must be entered between two cl_line passes for the second one to count.
	if(other.gameObject.name.Contains("cl_refresh"))
		lap_inc = false;
		
	
	
	
		if(other.gameObject.name.Contains("next_target_2"))
		gameObject.SendMessage("sec_target");
		else
				if(other.gameObject.name.Contains("next_target_3"))
		gameObject.SendMessage("thi_target");		
		else
				if(other.gameObject.name.Contains("next_target_1"))
		gameObject.SendMessage("fir_target");		

	
	
	}
}
