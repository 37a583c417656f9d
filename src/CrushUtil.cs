using UnityEngine;

public class CrushUtil {
	/// <summary>
	/// Which edges of rect a point inside it is nearest to: x -1 left or 1 right, y -1 bottom or 1
	/// top. A point outside the rect gives (0,0).
	/// </summary>
	public static Vector2 onCrush(Vector2 point,Rect rect){
		if(point.x<rect.x || point.x>rect.x+rect.width || point.y<rect.y || point.y>rect.y+rect.height){
			return new Vector2(0,0);
		}
		float sx=(point.x-rect.x<rect.x+rect.width-point.x)?-1:1;
		float sy=(point.y-rect.y<rect.y+rect.height-point.y)?-1:1;
		return new Vector2(sx,sy);
	}
}
