using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Animator controllers loaded from Resources, cached by path.
/// </summary>
public class AnimationData {
	private static AnimationData _instance;
	private Dictionary<string,RuntimeAnimatorController> controllers=new Dictionary<string, RuntimeAnimatorController>();
	private AnimationData(){}

	public static AnimationData instance{
		get{
			if(_instance==null){
				_instance=new AnimationData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Despite the name this returns the animator controller at path (a typed load, since the same
	/// path may also hold a texture), or null.
	/// </summary>
	public RuntimeAnimatorController getTexture(string path){
		RuntimeAnimatorController con;
		if(controllers.TryGetValue(path,out con) && con!=null){
			return con;
		}
		con=Resources.Load(path,typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		if(con!=null){
			controllers[path]=con;
		}
		return con;
	}
}
