/*
 * On Start, iTween slides the car along x over 7 seconds to the x of one of five fixed positions.
 * The position is picked by the first of mastang, suv, long, white or yellow that the object's
 * name contains. y and z keep their current values, so only x of each stored vector is used. A
 * name with none of these leaves the car where it is.
 */
using UnityEngine;
[System.Serializable]
public class apni_car : MonoBehaviour{


 Vector3 fpos_mastang;
 Vector3 fpos_suv;
 Vector3 fpos_long;
 Vector3 fpos_white;
 Vector3 fpos_yellow;

	void Start ()
	{
		fpos_mastang = new Vector3(318.3f, 1.090601f, -380.64f);
	fpos_suv = new Vector3(328.1f, 1.53586f, -383.16f);
	fpos_long = new Vector3(318.3f, 1.40986f, -375.06f);
	fpos_white = new Vector3(327.6f, 1.20586f, -377.5f);
	fpos_yellow = new Vector3(327.8f, 1.313859f, -372.33f);
		if(gameObject.name.Contains("mastang"))
		iTween.MoveTo(gameObject, new Vector3(fpos_mastang.x, transform.position.y, transform.position.z), 7);
		else
				if(gameObject.name.Contains("suv"))
		iTween.MoveTo(gameObject, new Vector3(fpos_suv.x, transform.position.y, transform.position.z), 7);
		else
				if(gameObject.name.Contains("long"))
		iTween.MoveTo(gameObject, new Vector3(fpos_long.x, transform.position.y, transform.position.z), 7);	
		else
				if(gameObject.name.Contains("white"))
		iTween.MoveTo(gameObject, new Vector3(fpos_white.x, transform.position.y, transform.position.z), 7);	
		else
				if(gameObject.name.Contains("yellow"))
		iTween.MoveTo(gameObject, new Vector3(fpos_yellow.x, transform.position.y, transform.position.z), 7);	
			
	}
	
	
	
}
