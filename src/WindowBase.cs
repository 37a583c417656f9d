/*
 * Base for UI windows that connects named child buttons to handler methods on the window and can
 * switch all of those buttons on or off together.
 */
using UnityEngine;
using System.Collections;

public class WindowBase : MonoBehaviour {

	protected bool isBtnEnabled = true;
	protected ArrayList btnArr = new ArrayList();

	/// <summary>
	/// Points the child's ButtonBase at this window, with funcName as the method to call when
	/// pressed. The child is also recorded so enableBtns reaches it; adding the same child twice
	/// records it twice.
	/// </summary>
	protected virtual ButtonBase addBtn(string objectName, string funcName)
	{
		GameObject btnObj = TransformUtil.getChildByName(this.transform, objectName).gameObject;
		ButtonBase bb = btnObj.GetComponent("ButtonBase") as ButtonBase;
		bb.eventReceiver = this.gameObject;
		bb.callWhenFinished = funcName;
		btnArr.Add(btnObj);
		return bb;
	}

	public virtual void enableBtns(bool en)
	{
		isBtnEnabled = en;
		foreach (GameObject obj in btnArr) {
			ButtonBase bnn = obj.GetComponent("ButtonBase") as ButtonBase;
			bnn.btnEnable = en;
		}
	}

	protected virtual void initRenderer(string uiStr, Texture2D img, Rect rct, Vector2 pt)
	{
		SpriteRenderer spr = TransformUtil.getChildByName(this.transform, uiStr).GetComponent("SpriteRenderer") as SpriteRenderer;
		// Uses 1 pixel per unit, so each texture pixel spans one world unit.
		spr.sprite = Sprite.Create(img, rct, pt, 1);
	}
}
