using UnityEngine;

/// <summary>
/// Puts the car chosen in the menu (carnum) on the track at this spot.
/// </summary>
public class car_spawn : MonoBehaviour{
	
	public GameObject[] cars;
	
	void Start (){
		Instantiate(cars[PlayerPrefs.GetInt("carnum")], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
	}
}
