using UnityEngine;

public class movingScript : MonoBehaviour {
		
	
	public Transform target;
	
	float speed = 5.0f;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Orbits the view around the target while a drag is in progress, but not while the ball is
	/// moving or the cursor is blocked.
	/// </summary>
	void Update () {
			
		if(Input.GetMouseButton(0) && !cameraScript.movment && !cameraScript.blockMyCurser){
			// A mouse drag has no touch to read, so it turns by the mouse alone.
			if(Input.touchCount == 0 || Input.GetTouch(0).phase == TouchPhase.Moved){
				transform.RotateAround(target.position,Vector3.up,Input.GetAxis ("Mouse X") * 2);	
			}
		}
	
	}
}
