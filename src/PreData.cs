using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prefabs loaded from Resources by full path, cached.
/// </summary>
public class PreData {
	private static PreData _instance;
	private Dictionary<string,GameObject> pres=new Dictionary<string, GameObject>();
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
		GameObject pre;
		if(pres.TryGetValue(path,out pre) && pre!=null){
			return pre;
		}
		pre=Resources.Load(path) as GameObject;
		if(pre!=null){
			pres[path]=pre;
		}
		return pre;
	}
}
