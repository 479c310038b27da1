using UnityEngine;

public class CamSelection : MonoBehaviour {
    public GameObject single_cam;
    public GameObject vr_cam;

	// Use this for initialization
	void Start () {
	    
        // Unset VRMode reads as 0, so the normal camera is the default; any nonzero value picks
        // VR.
        if (PlayerPrefs.GetInt("VRMode",0) == 0)
        {
            single_cam.SetActive(true);
            vr_cam.SetActive(false);
       }
        else
        {
            vr_cam.SetActive(true);
            single_cam.SetActive(false);
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        
	
	}
}
