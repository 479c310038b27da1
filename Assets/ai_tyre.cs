using UnityEngine;
[System.Serializable]
public class ai_tyre : MonoBehaviour{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			
        // Spin grows with the parent rigidbody's speed: at 10 m/s it is 1000 degrees per second.
        transform.Rotate(Vector3.right * Time.deltaTime * 100 * transform.parent.gameObject.rigidbody.velocity.magnitude);
		}
}
