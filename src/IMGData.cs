using UnityEngine;

/// <summary>
/// Textures loaded from Resources (Resources keeps what it has loaded).
/// </summary>
public class IMGData {
	private static IMGData _instance;
	private IMGData(){}

	public static IMGData instance{
		get{
			if(_instance==null){
				_instance=new IMGData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Loaded as a Texture2D only, since the same path may also hold an animator controller; null
	/// when there is none.
	/// </summary>
	public Texture2D getTexture(string path){
		return Resources.Load(path,typeof(Texture2D)) as Texture2D;
	}
}
