using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// One level read from its XML: every item grouped into 400-unit bands of height. It is cached by
/// ScenceData and reused on each replay, so it hands out copies and is never changed by play.
/// </summary>
public class LevelData {
	public const float BAND_HEIGHT=400;
	private LevelDataClip[] clips=new LevelDataClip[0];

	/// <summary>
	/// Takes every item element at any depth. An item goes to band floor(-y/400); a NaN y counts as
	/// 0 and an item below the ground goes to band 0.
	/// </summary>
	public void initList(XmlDocument doc){
		List<LevelDataClip> list=new List<LevelDataClip>();
		foreach(XmlNode node in doc.GetElementsByTagName("item")){
			XmlElement el=node as XmlElement;
			if(el==null){
				continue;
			}
			ItemData item=new ItemData(el);
			int band=getBand(item.y);
			while(list.Count<=band){
				list.Add(null);
			}
			if(list[band]==null){
				list[band]=new LevelDataClip(band);
			}
			list[band].items.Add(item);
		}
		clips=list.ToArray();
	}

	public static int getBand(float y){
		if(float.IsNaN(y)){
			return 0;
		}
		int band=Mathf.FloorToInt(-y/BAND_HEIGHT);
		return band<0?0:band;
	}

	/// <summary>
	/// Indexed by band, with null for a band that holds no item. Each call returns fresh copies.
	/// </summary>
	public LevelDataClip[] getAllClips(){
		LevelDataClip[] arr=new LevelDataClip[clips.Length];
		for(int i=0;i<clips.Length;i++){
			if(clips[i]!=null){
				arr[i]=clips[i].clone();
			}
		}
		return arr;
	}
}
