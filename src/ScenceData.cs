using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared state of the level being played (world and level number) and the cache of loaded level
/// data, keyed by the 1-based level number.
/// </summary>
public class ScenceData {
	private static ScenceData _instance;
	/// <summary>
	/// 0-based world, 0..3; its resource folders are numbered from 1 (scences/scence1 ...).
	/// </summary>
	public int currentScenceIndex=0;
	/// <summary>
	/// 1-based level number, 1..40; 0 is the debug level.
	/// </summary>
	public int currentLevelIndex=1;
	/// <summary>
	/// Band index picked at random when a level starts.
	/// </summary>
	public int showItemIndex=0;

	private Dictionary<int,LevelData> levels=new Dictionary<int, LevelData>();
	private ScenceData(){}

	public static ScenceData instance{
		get{
			if(_instance==null){
				_instance=new ScenceData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Returns null when the level has not been loaded yet.
	/// </summary>
	public LevelData getLeveldata(int level){
		LevelData ld;
		if(levels.TryGetValue(level,out ld)){
			return ld;
		}
		return null;
	}
	/// <summary>
	/// Replaces any data cached for the same level.
	/// </summary>
	public void addLevelData(int level,LevelData ld){
		levels[level]=ld;
	}
}
