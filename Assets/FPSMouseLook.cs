using UnityEngine;
[System.Serializable]
public class FPSMouseLook : MonoBehaviour{

	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 2F;
	public float sensitivityY = 2F;

	private float minimumX = -360F;
	private float maximumX = 360F;

	public float minimumY = -80F;
	public float maximumY = 80F;

	private float rotationY = 0F;
	
	[HideInInspector]
	public float currentSensitivity;
	public float rotationSpeed = 10.0f;
	
	public float lerpSpeed = 1.0f;
	Vector3 speed=new Vector3();
	Vector3 avgSpeed=new Vector3();
	bool dragging=false;
	Vector3 targetSpeedX = new Vector3();
	
	float fingerDownTime=0.0f;
	
	public int tapCount;
	public float tapTimeWindow;	//time left for the next tap to count with the last one
	public Rect touchZoneMouse;
		
	public bool touchPad;
	public int lastFingerId=-1;//finger index to skip dragging with other fingers
	public float tapTimeDelta=0.3f;//how much time space there is between taps to count as a double tap
	
	public bool Fire_Btn = false;
	public bool Fire_Btn_down = false;
	public Vector2 touch_Pos;	
	
	public void  Awake(){
		touchZoneMouse = new Rect(0,0,Screen.width, Screen.height);
	}	
	void Update(){
		MouseLook();
	}
	public void MouseLook (){
		int i = 0;
		int ii = Input.touchCount;
		tapTimeWindow -= Time.deltaTime;
		while (i<ii){
			Touch touch = Input.GetTouch(i);
			bool canTouch = false;
			Vector2 touchPos = touch.position;
			//flip
			touchPos.y = Screen.height-touchPos.y;
			if(touchZoneMouse.Contains(touchPos))
				canTouch = true;	
			// A different finger in the zone takes over here as it begins, so the newest finger
			// steals the look and fingers already down are skipped.
			if(canTouch && (lastFingerId == -1 || (lastFingerId!=touch.fingerId && touch.phase == TouchPhase.Began))){
				lastFingerId= touch.fingerId;
			if(tapTimeWindow > 0){
				tapCount++;
			}else{
				tapCount = 1;
				tapTimeWindow = tapTimeDelta ;
			}
			if(touch.phase == TouchPhase.Began)Fire_Btn_down = true;			} else Fire_Btn_down = false;
				// Only the owning finger rotates; when it ends or is cancelled, lastFingerId goes
				// back to -1 so any finger can claim next.
				if(lastFingerId == touch.fingerId){					// rotate if only it's the right finger		
							if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
								Fire_Btn = false;
								Fire_Btn_down = false;
								lastFingerId = -1;
							}else Fire_Btn = true;
				if (axes == RotationAxes.MouseX){
					transform.Rotate(0, touch.deltaPosition.x *sensitivityX, 0);
						speed= new Vector3(0,touch.deltaPosition.x ,0);
						avgSpeed = Vector3.Lerp(avgSpeed,speed, Time.deltaTime *5);
						dragging = true;
				}else{
					rotationY += touch.deltaPosition.y * sensitivityY;
					// Pitch is kept within minimumY..maximumY, -80..80 by default, and applied
					// negated so upward drag looks up.
					rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
						
					transform.localEulerAngles = new Vector3(-rotationY,transform.localEulerAngles.y, 0);
						speed= new Vector3(touch.deltaPosition.y,0,0);
						avgSpeed = Vector3.Lerp(avgSpeed,speed, Time.deltaTime *5);
						dragging = true;
				}	
				}
			i++;
		}
	}
}
