using UnityEngine;

/// <summary>
/// Prefabs loaded from Resources by full path.
/// </summary>
public class PreData {
	private static PreData _instance;
	private PreData(){}

	public static PreData instance{
		get{
			if(_instance==null){
				_instance=new PreData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// The prefab at path (callers instantiate it), or null.
	/// </summary>
	public GameObject getPreByName(string path){
		return Resources.Load(path) as GameObject;
	}
}
