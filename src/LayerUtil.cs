using UnityEngine;

public class LayerUtil {
	/// <summary>
	/// Sets the layer on the object and all its descendants.
	/// </summary>
	public static void changelayer(GameObject go,int layer){
		go.layer=layer;
		foreach(Transform child in go.transform){
			changelayer(child.gameObject,layer);
		}
	}
}
