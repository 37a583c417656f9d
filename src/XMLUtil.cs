using UnityEngine;
using System.Xml;
using System.Globalization;

/// <summary>
/// Attribute readers for the config and level XML. Numbers use the invariant culture, so "1.5"
/// reads the same on every machine.
/// </summary>
public class XMLUtil {
	/// <summary>
	/// A missing, empty or unreadable attribute gives 0; "NaN" gives NaN.
	/// </summary>
	public static float getFloatData(XmlElement el,string attr){
		string str=getStringData(el,attr).Trim();
		if(str.Length==0){
			return 0;
		}
		float num;
		if(float.TryParse(str,NumberStyles.Float,CultureInfo.InvariantCulture,out num)){
			return num;
		}
		return 0;
	}
	/// <summary>
	/// A missing or empty attribute gives def; "2.0" reads as 2.
	/// </summary>
	public static int getIntData(XmlElement el,string attr,int def){
		string str=getStringData(el,attr).Trim();
		if(str.Length==0){
			return def;
		}
		float num;
		if(float.TryParse(str,NumberStyles.Float,CultureInfo.InvariantCulture,out num) && !float.IsNaN(num)){
			return (int)num;
		}
		return def;
	}
	/// <summary>
	/// A missing attribute gives an empty string.
	/// </summary>
	public static string getStringData(XmlElement el,string attr){
		if(el==null || !el.HasAttribute(attr)){
			return string.Empty;
		}
		return el.GetAttribute(attr);
	}
}
