/*
 * On Start, slides the car over seven seconds along x only, to the x of a start position picked by
 * its name, keeping its current y and z. final_pos rewrites the same five positions without moving
 * anything.
 */
using UnityEngine;


[System.Serializable]

public class starting_chawal : MonoBehaviour{
	
	Vector3  fpos_mastang;
	Vector3 fpos_suv;	
	Vector3 fpos_long;	
	Vector3 fpos_white;	
	Vector3 fpos_yellow;	
	
	 public virtual void Start (){
		
		fpos_mastang = new Vector3(318.3f,1.090601f,-380.64f);
		fpos_suv = new Vector3(328.1f,1.53586f,-383.16f);
		fpos_long = new Vector3(318.3f,1.40986f,-375.06f);
		fpos_white = new Vector3(327.6f,1.20586f,-377.5f);
		fpos_yellow = new Vector3(327.8f,1.313859f,-372.33f);
		
		
		// Names are tested in this order and the first match wins, so a name containing both suv
		// and white uses the suv position and moves to x 328.1. A name matching none stays put.
		if(this.gameObject.name.Contains("mastang"))
			iTween.MoveTo(this.gameObject, new Vector3(fpos_mastang.x,transform.position.y ,transform.position.z), 7);
		else if(this.gameObject.name.Contains("suv"))
			iTween.MoveTo(this.gameObject, new Vector3(fpos_suv.x,transform.position.y ,transform.position.z), 7);
		else if(this.gameObject.name.Contains("long"))
			iTween.MoveTo(this.gameObject, new Vector3(fpos_long.x,transform.position.y ,transform.position.z), 7);
		else if(this.gameObject.name.Contains("white"))
			iTween.MoveTo(this.gameObject, new Vector3(fpos_white.x,transform.position.y ,transform.position.z), 7);
		else if(this.gameObject.name.Contains("yellow"))
			iTween.MoveTo(this.gameObject, new Vector3(fpos_yellow.x,transform.position.y ,transform.position.z), 7);
	}
	
	 public virtual void final_pos(){
		fpos_mastang = new Vector3(318.3f,1.090601f,-380.64f);
		fpos_suv = new Vector3(328.1f,1.53586f,-383.16f);
		fpos_long = new Vector3(318.3f,1.40986f,-375.06f);
		fpos_white = new Vector3(327.6f,1.20586f,-377.5f);
		fpos_yellow = new Vector3(327.8f,1.313859f,-372.33f);
	}
	
	 public virtual void Main (){
	}
}
