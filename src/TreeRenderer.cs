/*
 * Builds a tree sprite from the current scene's texture, places it at the left or right screen
 * edge and registers it with ContainerMove as a background item. setPosition(psy) moves it up
 * three tiles at a time once it is far enough below psy.
 */
using UnityEngine;

public class TreeRenderer : MonoBehaviour {
	protected int treeIndex;
	protected int index=-1;
	protected SpriteRenderer rd;

	private float ww;
	private float hh;
	private float xx;

	void Start () {
		// The second character of the name gives the starting tile index, and a first character of
		// 'l' picks the left tree.
		index=int.Parse(gameObject.name.Substring(1,1));	
		treeIndex=gameObject.name.Substring(0,1)=="l"?1:2;
		rd=gameObject.GetComponent("SpriteRenderer") as SpriteRenderer;
		string textureUrl="scences/scence"+(ScenceData.instance.currentScenceIndex+1)+"/tree"+treeIndex;
		Texture2D tex2d=IMGData.instance.getTexture(textureUrl);
		// The bottom-left pivot and 1 pixel per unit make the sprite size equal the texture size,
		// which ww and hh rely on.
		Sprite sprite = Sprite.Create(tex2d, new Rect(0,0,tex2d.width,tex2d.height), new Vector2(0f, 0f), 1);
		rd.sprite=sprite;

		ww=tex2d.width;
		hh=tex2d.height;
		xx=treeIndex==1?0:GameConfig.screenWidth-ww;

		setPosition();

		ContainerMove.getInstance().addBackItems(this.gameObject);
	}

	
	void Update () {
		
	}

	public void setPosition(float psy){
	
		// With a height of 400, index 0 and psy 1000, index becomes 3 and the loop stops at -200.
		while((psy-index*hh)>800){
			index+=3;
		}
		setPosition();
	}

	private float cameraPosition(){
		return Camera.main.transform.position.y-Camera.main.orthographicSize;
	}

	private void setPosition(){
		transform.position=new Vector3(xx,index*hh,0);
	}
}
