using UnityEngine;

public class gameover : MonoBehaviour {

	 /// <summary>
	 /// Any collision with this object ends the level by dropping the camera script's timer to its
	 /// game-over threshold.
	 /// </summary>
	 void OnCollisionEnter(Collision col){
		
		cameraScript.GameTime = 1f;
	
	}
	
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
}
