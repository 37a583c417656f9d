using UnityEngine;

/// <summary>
/// Prefabs of floors, hazards and their overlays, found by name under Resources pre/floor/. A
/// level item's subType or itemSub is such a name; the prefab carries the same name, so its clones
/// are "NAME(Clone)".
/// </summary>
public class FloorData {
	public const string FLOOR_PATH="pre/floor/";
	private static FloorData _instance;
	private FloorData(){}

	public static FloorData instance{
		get{
			if(_instance==null){
				_instance=new FloorData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// The prefab (callers instantiate it), or null when no such prefab exists.
	/// </summary>
	public GameObject getObjByname(string name){
		return Resources.Load(FLOOR_PATH+name) as GameObject;
	}
}
