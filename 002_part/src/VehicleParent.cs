using UnityEngine;

[System.Serializable]

public class VehicleParent : MonoBehaviour{
	
	// Set when the intro hands over, so the computer cars start driving.
	public static bool shuru_karo;
	// Crashed computer cars; position_system takes them off the count.
	public static int ccc;
}
