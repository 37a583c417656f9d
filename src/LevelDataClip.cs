using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The items of one 400-unit band of a level; a CaptureCo container builds one clip.
/// </summary>
public class LevelDataClip {
	/// <summary>
	/// Band index: floor(world y / 400) of the items, so band 0 holds heights 0 to 400.
	/// </summary>
	public int indx;
	public List<ItemData> items=new List<ItemData>();

	public LevelDataClip(int idx){
		indx=idx;
	}
	/// <summary>
	/// A copy with copies of every item, so whoever builds it cannot change the cached level.
	/// </summary>
	public LevelDataClip clone(){
		LevelDataClip cc=new LevelDataClip(indx);
		foreach(ItemData item in items){
			cc.items.Add(item.clone());
		}
		return cc;
	}
}
