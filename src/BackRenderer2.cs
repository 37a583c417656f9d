/*
 * Builds the same five-tile looping background as BackRenderer. This copy does not register with
 * ContainerMove. Once onstartMove is called, it slides itself downward and rechecks the tiles
 * every frame. Because the tiles are children, they descend with it and wrap back to the top as
 * they pass below the camera.
 */
using UnityEngine;

public class BackRenderer2 : MonoBehaviour {
	
	float totalHeight;
	bool isMove;
	// Use this for initialization
	void Start () {
		initBck ();
	}
	// Update is called once per frame
	void Update () {
		if(isMove){
			// Moves at 200 units per second regardless of frame rate; at 50 fps that is 4 units
			// per frame.
			transform.position = new Vector3(transform.position.x,transform.position.y - 200*Time.deltaTime,transform.position.z);
			updateBack();
		}
	}
	void initBck(){
		for (int i = 1; i <= 5; i++) {
			GameObject item =	TransformUtil.getChildByName (this.transform, "b" + i).gameObject;
			BackImg backImg = item.GetComponent("BackImg") as BackImg; 
			backImg.initBk (i - 1);
			totalHeight += backImg.hh;
		}
		updateBack ();
	}

	public void updateBack(){
		for (int i = 1; i <= 5; i++){
			//移动背景
			Transform item =TransformUtil.getChildByName (this.transform, "b" + i);
			BackImg backImg = item.GetComponent("BackImg") as BackImg; 
			float hh = backImg.hh;
			// A tile stays active while its bottom edge is between one tile-height below the view
			// bottom and the view top. Its pivot is at the bottom.
			bool isShow  = item.position.y >= Camera.main.transform.position.y - Camera.main.orthographicSize-hh && item.position.y <= Camera.main.transform.position.y + Camera.main.orthographicSize;
			item.gameObject.SetActive(isShow);
			// Example: hh 800, tile y -900, camera y 0 with orthographicSize 500. The top at -100
			// is above -500, so the tile stays. Once y drops below -1300, the tile jumps up by
			// totalHeight.
			if (hh+item.position.y < Camera.main.transform.position.y-Camera.main.orthographicSize) {
				item.position = new Vector3 (item.position.x, item.position.y + totalHeight, 0);
			}
		}
	}
	public void onstartMove(){
		isMove = true;
	}
}
