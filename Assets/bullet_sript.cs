/*
 * Launches the projectile with one forward force of 30000 at spawn and plays shot or impact clips
 * when asked.
 */
using UnityEngine;
[System.Serializable]
public class bullet_sript : MonoBehaviour{

	public AudioClip ShotSound;
	public AudioClip ImpactSound;	

	// Use this for initialization
	void Start () 
	{
	rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * 30000);
	
		
	}
	
	
	public void PlayImpactSound()
	{
	audio.PlayOneShot(ImpactSound);
	
	}
	public void PlayShotSound()
	{
	audio.PlayOneShot(ShotSound);
	
	}
	
}
