/*
 * A small dialog with one OK button, which asks the parent WindowMain to close it through
 * onHideII.
 */
using UnityEngine;

public class WindowI : WindowBase {

	void Start () {
		initBtns ();
	}

	void initBtns()
	{
		addBtn ("btnOK", "onOK");
	}

	public void onOK()
	{
		(transform.parent.GetComponent ("WindowMain") as WindowMain).onHideII ();
	}
}
