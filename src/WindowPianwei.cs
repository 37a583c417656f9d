using UnityEngine;

public class WindowPianwei : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onFlyOK(){
		((BackRenderer2)transform.Find ("1back").GetComponent ("BackRenderer2")).onstartMove ();
	}
}
