using UnityEngine;
public class MovieUFO : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SoundEffctManager.instance.playEffectSound (20);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Each shot replays sound 20 alongside 21; the parent must handle doShot.
	/// </summary>
	public void doShot(){
		this.transform.parent.SendMessage ("doShot");
		SoundEffctManager.instance.playEffectSound (20);
		SoundEffctManager.instance.playEffectSound (21);
	}
}
