using UnityEngine;
using System.Xml;

/// <summary>
/// One object of a level, read from an item element whose attributes are named like the fields.
/// A null element gives the defaults: 0, empty strings and scxx 1.
/// </summary>
public class ItemData {
	public string mainType=string.Empty;
	/// <summary>
	/// Prefab name for FloorData, also the texture or controller name under animation/scenceN/.
	/// </summary>
	public string subType=string.Empty;
	/// <summary>
	/// Name of an object carried by the platform (coin, capsule, monster, frog); empty for none.
	/// </summary>
	public string itemSub=string.Empty;
	public float x;
	/// <summary>
	/// Negated world height of the top edge: -500 is 500 above the ground. May be NaN.
	/// </summary>
	public float y;
	public float moveSpeed;
	public float moveSpeedY;
	public float moveSpeed2;
	/// <summary>
	/// 2 is circle motion, anything else line motion.
	/// </summary>
	public int moveType;
	public float radiu;
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public float time;
	/// <summary>
	/// Arrow direction sign, 1 or -1.
	/// </summary>
	public int scxx=1;

	public ItemData(XmlElement el){
		if(el==null){
			return;
		}
		mainType=XMLUtil.getStringData(el,"mainType");
		subType=XMLUtil.getStringData(el,"subType");
		itemSub=XMLUtil.getStringData(el,"itemSub");
		x=XMLUtil.getFloatData(el,"x");
		y=XMLUtil.getFloatData(el,"y");
		moveSpeed=XMLUtil.getFloatData(el,"moveSpeed");
		moveSpeedY=XMLUtil.getFloatData(el,"moveSpeedY");
		moveSpeed2=XMLUtil.getFloatData(el,"moveSpeed2");
		moveType=XMLUtil.getIntData(el,"moveType",0);
		radiu=XMLUtil.getFloatData(el,"radiu");
		minX=XMLUtil.getFloatData(el,"minX");
		maxX=XMLUtil.getFloatData(el,"maxX");
		minY=XMLUtil.getFloatData(el,"minY");
		maxY=XMLUtil.getFloatData(el,"maxY");
		time=XMLUtil.getFloatData(el,"time");
		scxx=XMLUtil.getIntData(el,"scxx",1);
	}

	public ItemData clone(){
		return (ItemData)MemberwiseClone();
	}
}
