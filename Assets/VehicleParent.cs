using UnityEngine;

/// <summary>
/// Root of the player's car: takes what its parts and the computer cars tell it and shows it on the
/// race HUD, drawn in the same 1280x800 units as the menu.
/// </summary>
[System.Serializable]

public class VehicleParent : MonoBehaviour{
	
	// Set when the intro hands over, so the computer cars start driving.
	public static bool shuru_karo;
	// Crashed computer cars; position_system skips their places.
	public static int ccc;
	
	public GUIStyle hud;
	
	float power = .5f;
	int lap = 1;
	int pos;
	bool haar;
	
	public virtual void power_get(float val){
		power = val;
	}
	
	public virtual void lap_num(int val){
		lap = val;
	}
	
	public virtual void get_pos(int val){
		pos = val;
	}
	
	public virtual void ap_har_gye(){
		haar = true;
	}
	
	public virtual void OnGUI(){
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 800f, 1));
		GUI.Label(new Rect(20, 20, 300, 60), "LAP " + lap, hud);
		GUI.Label(new Rect(20, 80, 300, 60), "POSITION " + pos, hud);
		GUI.Label(new Rect(20, 140, 300, 60), "POWER " + power.ToString("0.##"), hud);
		if(haar)
			GUI.Label(new Rect(0, 350, 1280, 100), "YOU LOSE", hud);
	}
}
