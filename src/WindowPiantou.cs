using UnityEngine;

public class WindowPiantou : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SoundEffctManager.instance.playEffectSound2 (40);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
