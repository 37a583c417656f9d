/*
 * movieEnd sends movEnd to the parent, passing this object's name.
 */
using UnityEngine;

public class MovieWin : MonoBehaviour {
	public void movieEnd(){
		this.transform.parent.SendMessage ("movEnd",this.gameObject.name);
	}
}
