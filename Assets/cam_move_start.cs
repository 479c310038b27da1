using UnityEngine;
[System.Serializable]
public class cam_move_start : MonoBehaviour{


public GameObject second_cam;

	// Use this for initialization
	void Start ()
	{
		// Sets camera height to 5 before the sweep so the tween keeps that height.
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, 5, gameObject.transform.position.z);
		iTween.MoveTo(gameObject, new Vector3(337, transform.position.y, transform.position.z), 4);
		// Times match the tweens: 4 s sweep, then 2 s, so the switch at 6 s comes as the second
		// tween ends.
		Invoke("MoveAndRotateCamera",4);
		Invoke("SwitchToSecondCamera",6);
		
	}
	
	public void MoveAndRotateCamera()
	{
	// Tweens to second_cam's position and angles, so the camera ends on its view as it hands over at 6 s.
	iTween.MoveTo(gameObject, second_cam.transform.position, 2);
	iTween.RotateTo(gameObject, second_cam.transform.eulerAngles, 2);
	
	}
	
	public void SwitchToSecondCamera()
	{
		gameObject.SetActive(false);
		second_cam.SetActive(true);
		VehicleParent.shuru_karo = true;
	
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
