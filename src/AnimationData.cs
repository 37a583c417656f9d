using UnityEngine;

/// <summary>
/// Animator controllers loaded from Resources.
/// </summary>
public class AnimationData {
	private static AnimationData _instance;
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
	/// The animator controller at path (a typed load, since the same path may also hold a texture),
	/// or null.
	/// </summary>
	public RuntimeAnimatorController getController(string path){
		return Resources.Load(path,typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
	}
}
