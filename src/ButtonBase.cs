using UnityEngine;

/// <summary>
/// Base button. A release of the pointer on it (OnMouseUpAsButton) sends callWhenFinished to
/// eventReceiver while btnEnable is on. The value sent is info, or the object name when info is not
/// set (shop items are named by their index). An empty callWhenFinished sends nothing.
/// </summary>
public class ButtonBase : MonoBehaviour {
	public GameObject eventReceiver;
	public string callWhenFinished = string.Empty;
	public bool btnEnable = true;
	public string info;

	/// <summary>
	/// Time.time of the last press that landed on any button, so that Controller does not also take
	/// that press as a jump.
	/// </summary>
	public static float pressTime = -1;

	/// <summary>
	/// Sets up the look; subclasses read their state here. It runs before eventReceiver and info are
	/// set (WorldContainer, WindowShopItems).
	/// </summary>
	public virtual void initButton(){
		btnEnable = true;
	}

	void OnMouseDown(){
		pressTime = Time.time;
	}

	void OnMouseUpAsButton(){
		if(btnEnable){
			doClick();
		}
	}

	protected virtual void doClick(){
		if(eventReceiver == null || string.IsNullOrEmpty(callWhenFinished)){
			return;
		}
		string vl = string.IsNullOrEmpty(info) ? gameObject.name : info;
		eventReceiver.SendMessage(callWhenFinished, vl);
	}
}
