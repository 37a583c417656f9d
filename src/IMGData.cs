using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Textures loaded from Resources, cached by path.
/// </summary>
public class IMGData {
	private static IMGData _instance;
	private Dictionary<string,Texture2D> textures=new Dictionary<string, Texture2D>();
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
	/// Loaded as a Texture2D only, since the same path may also hold an animator controller. Null
	/// when there is none; a miss is not cached, so a later load can still find it.
	/// </summary>
	public Texture2D getTexture(string path){
		Texture2D tex;
		if(textures.TryGetValue(path,out tex) && tex!=null){
			return tex;
		}
		tex=Resources.Load(path,typeof(Texture2D)) as Texture2D;
		if(tex!=null){
			textures[path]=tex;
		}
		return tex;
	}
}
