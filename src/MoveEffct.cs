/*
 * Moves its parent each frame by the set speeds per second. It destroys the parent once its
 * position, read before this frame's move, leaves x 0 to 600 or the camera's visible height band.
 */
using UnityEngine;

public class MoveEffct : MonoBehaviour {
	public float xSpeeNum;
	public float ySpeeNum;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main == null) {
			return;		
		}
		Vector3 ctrPs = transform.parent.position;
		transform.parent.Translate(new Vector3(xSpeeNum*Time.deltaTime,ySpeeNum*Time.deltaTime));
		Vector3 cameraPs = Camera.main.transform.position;
		if(ctrPs.x<0 ||ctrPs.x>600 || ctrPs.y<cameraPs.y-Camera.main.orthographicSize || ctrPs.y>(cameraPs.y-Camera.main.orthographicSize+GameConfig.screenHeight)){
			Destroy(transform.parent.gameObject);
		}
	}
}
