/*
 * Base for UI panels. On Awake it runs the tween hook, marks itself hidden, builds its background
 * sprite from the texture named by link and, on tall screens, adds a cover strip above the
 * 800-unit design height. Subclasses reuse its helpers to spawn buttons wired back to this object,
 * spawn plain UI and fill named SpriteRenderers. showPannel slides the panel in with iTween and
 * calls completeFunc when done, and subclass Awake overrides may skip some of these steps.
 */
using UnityEngine;
using System.Collections;

public class BasePannel : MonoBehaviour {

	public bool resetOnPlay;
	public string link;
	protected ArrayList btnArr=new ArrayList();
	protected bool isShow=true;
	protected Vector3 startPosition=new Vector3(600,0,0);
	protected Vector3 endPosition=new Vector3(0,0,0);
	protected bool _isActive=true;
	public bool isFullScreen=true;
	public virtual void Awake(){
		initMtweens();		
		hidePannel();
		initBack();
		initCover();
	}
	
	protected virtual void initCover(){
		// Only runs when the screen is taller than 800; e.g. height 960 gives a 600 by 160 strip
		// placed at local y 800.
		if(isFullScreen &&GameConfig.screenHeight>800){
			GameObject ctr = Resources.Load("pre/Textuedynamic") as GameObject;
			Texture tr = Resources.Load("ui/cover") as Texture;
			GameObject objs = Instantiate(ctr) as GameObject;
			objs.layer= this.gameObject.layer;
			objs.transform.parent=this.transform;
			objs.transform.localScale= new Vector3(600,GameConfig.screenHeight-800,1);
			objs.transform.localPosition= new Vector3(0,800,0);
			objs.renderer.material.mainTexture=tr;
		}
	}
	protected virtual void initMtweens(){

	}
	protected virtual void initBack(){
		SpriteRenderer sp=transform.FindChild("sprite").GetComponent("SpriteRenderer") as SpriteRenderer;
		Texture2D img=IMGData.instance.getTexture(link);
		// Pivot Vector2.zero anchors the sprite at its bottom-left corner; the separate child
		// named Texture is then scaled to the image's pixel size.
		Sprite backSprite=Sprite.Create(img,new Rect(0,0,img.width,img.height),Vector2.zero);
		sp.sprite=backSprite;
		resetBackSize(new Vector3(img.width,img.height,1));
	}
	protected virtual void resetBackSize(Vector3 ps){
		GameObject back= transform.FindChild("Texture").gameObject;
		back.transform.localScale =ps;
	}
	//translate 
	protected virtual void addBtn(GameObject pre, Vector3 ps,Vector3 sc, string funcName){
		GameObject ctr=Instantiate(pre) as GameObject ;
		LayerUtil.changelayer( ctr,this.gameObject.layer);
		ctr.transform.parent=this.transform;
		ctr.transform.localPosition=ps;
		ctr.transform.localScale=sc;
		// The prefab must carry a ButtonBase, which will call funcName on this panel; the instance
		// is kept in btnArr.
		ButtonBase bb = ctr.GetComponent("ButtonBase") as ButtonBase ;
		bb.eventReceiver=gameObject;	
		bb.callWhenFinished=funcName;
		btnArr.Add(ctr);
	}
	//translate ui;
	protected virtual void addUI(GameObject pre, Vector3 ps,Vector3 sc){
		GameObject ctr=Instantiate(pre) as GameObject ;
		LayerUtil.changelayer( ctr,this.gameObject.layer);
		ctr.transform.parent=this.transform;
		ctr.transform.localPosition=ps;
		ctr.transform.localScale=sc;
	}
	public virtual void showPannel(){
		
		// Stopping tweens first keeps an earlier move from fighting this one; the panel ends at x
		// 300, at the main camera's height, after 0.4 s.
		iTween.Stop();
		isShow=true;
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(300,Camera.main.transform.position.y,0),"time",0.4f,"oncomplete", "completeFunc" ) );
	}
	public virtual void hidePannel(){
		isShow=false;
		Play(false);
	}
	public virtual void doHide(){
	}
	
	public  void doShow(){
	}

	public void Play (bool forward){
	}
	protected virtual void completeFunc(){
	}
	protected virtual void initRenderer(string uiStr,string file){
		Texture2D img=IMGData.instance.getTexture(file);
		initRenderer(uiStr,img,new Rect(0,0,img.width,img.height),new Vector2(0.5f,0.5f));
	}
	protected virtual void initRenderer(string uiStr,Texture2D img,Rect rct ,Vector2 pt){
		SpriteRenderer sp= TransformUtil.getChildByName(this.transform,uiStr).GetComponent("SpriteRenderer") as SpriteRenderer;
		sp.sprite=Sprite.Create(img,rct,pt);
	}
	
}
