/*
 * Sets up five child tiles, b1 to b5, as a vertical background loop and registers this object with
 * ContainerMove. updateBack shows only the tiles that overlap the camera view. Any tile that lies
 * fully below the view is lifted by the summed height of all five tiles, so the five tiles keep
 * cycling.
 */
using UnityEngine;
/**
 * 背景移动管理器
 * */
public class BackRenderer : MonoBehaviour {
	float totalHeight;
	// Use this for initialization
	void Start () {
		initBck ();
		ContainerMove.getInstance ().addBackItems(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	}
	void initBck(){
		for (int i = 1; i <= 5; i++) {
			GameObject item =	TransformUtil.getChildByName (this.transform, "b" + i).gameObject;
			BackImg backImg = item.GetComponent("BackImg") as BackImg; 
			backImg.initBk (i - 1);
			// totalHeight is the wrap distance; it adds up all five heights before the first
			// updateBack call.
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
			bool isShow  = item.position.y >= Camera.main.transform.position.y - Camera.main.orthographicSize-hh && item.position.y <= Camera.main.transform.position.y + Camera.main.orthographicSize;
			item.gameObject.SetActive(isShow);
			if (hh+item.position.y < Camera.main.transform.position.y-Camera.main.orthographicSize) {
				// Example: five 800-high tiles give totalHeight 4000. A tile at y -900 has its top
				// at -100; if the camera bottom is -50, the tile moves to y 3100.
				item.position = new Vector3 (item.position.x, item.position.y + totalHeight, 0);
			}
		}
	}
}
