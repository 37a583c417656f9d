/*
 * Loads the background texture for one tile index of the current scene, shows it as this object's
 * sprite, and records its height for the scrolling renderers.
 */
using UnityEngine;
public class BackImg : MonoBehaviour {
	public int backIndex;
	public float hh;
	void Start () {
	}
	public void initBk(int idx){
		backIndex = idx;
		string urlBKm = "scences/scence"+(ScenceData.instance.currentScenceIndex+1)+"/bk"+(idx+1);
		Texture2D img = IMGData.instance.getTexture (urlBKm);
		SpriteRenderer sr  = this.GetComponent ("SpriteRenderer") as SpriteRenderer;
		// The pivot (0,0) is the bottom-left corner and pixelsPerUnit is 1, so hh in world units
		// equals the texture height in pixels.
		sr.sprite = Sprite.Create (img, new Rect (0, 0, img.width, img.height), new Vector2 (0, 0), 1);
		hh = img.height;
	}
	void Update () {
	
	}
}
