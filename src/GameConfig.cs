/*
 * Holds global game settings and runtime state as static fields shared by the egg, the main loop
 * and the panels. initConfig fills the physics values from an XML document, and iniScreen derives
 * the design height from the screen's aspect ratio.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class GameConfig
{
	public static bool isweb;
	public static string webURL="http://192.168.0.109/egg/";
	/**debugType=0 debugType!=0**/
	public static int debugType;
	/**游戏当前状态**/
	public static int gameStatu;
	
	
	//控制相关
	public static float minX;
	public static float maxX ;
	public static float minY ;
	public static float maxY ;
	public static float dx;
	public static float dy;
	
	public static bool isShowPause;
	/**游戏整体帧率**/
	public static float gameFrame;
	/// <summary>
	/// Per-frame divisor used for frame-rate scaled steps, such as the upright lerp and arrow
	/// pushes.
	/// </summary>
	public static float gameAvgFrame;
	

	/**风力增量**/
	public static float windNum=0;
	

	public static bool isUpdateScreen; //是否更新访问
	public static float charactorYPosition;
	public static float startYPosition;
	public static bool isInited; //完成配置数据加载
	
	public static int showType; //显示面板
	

	public static float tanSpeed;

	public static float winMax;
	
	public static int rainIndex;
	public static int ButtonActiveType; //1.关卡，下一关 LEVEL_TYPE
	
	public static bool isProgress=true; //进场动画

	/**eggMoveType 1=左右键移动 2=分步移动 3=跳跳移动**/
	public static int eggMoveType=3;
	/// <summary>
	/// When set, any upward launch gets its full speed as vertical speed (see
	/// EggController.setSpeeds).
	/// </summary>
	public static bool isFixUpSpeed=true;//修复角度方向

	public static string language="en";
	public static float scaleNum=1;
	public static int showUnlock=-1;
	public static int showUpdateStars=-1;
	public static float ySpeed;

	public static float gravity=2000;

	/// <summary>
	/// Height above the camera's bottom edge at which the egg bounces and takes damage.
	/// </summary>
	public static float bottomHightNum=90;
	public static float bottomXSpeedNum=500;

	public static float worldUIShow=100;

	public static float screenWidth=600;
	public static float screenHeight=800;

	//蜜蜂和一般的物体伸出屏幕的距离
	public static float edgWidth=25;
	/**地板的最高高度*/
	public static float levelTopY=0;

	public static float gamespeed=1;

	/// <summary>
	/// Time stands still while StopTimeBuff holds gamespeed at 0.
	/// </summary>
	public static bool isStopTime{get{return gamespeed==0;}}

	public static bool isWaitBuffer=false;

	/**sound**/
	public static bool activeSound{
		get{
			return (PlayerPerfsData.getActivitySound());
		}set{
			PlayerPerfsData.setActivitySound(value);
		}
	}




	
	 
	
	

	public static void iniScreen(){
		// Keeps the design width fixed and scales the height by the aspect ratio; for example,
		// width 600 on a 1080×1920 screen gives about 1066.67.
		screenHeight= screenWidth *Screen.height/ Screen.width;
	}
	
	static Dictionary<string,int> configMap;
	public static void initConfig(XmlDocument doc){
		// isInited is set before parsing, so it is true even if the loop below throws.
		isInited=true;
		XmlNode rootNode=doc.SelectSingleNode("config");
		// Every child node of the config root is cast to XmlElement; elements with names not
		// listed below are ignored.
		foreach(XmlNode node in rootNode){
			XmlElement el=(XmlElement)node;
			switch(el.Name){
				case "charactor":
				/**速度*/
				CharactorDATA.speedNum=XMLUtil.getFloatData(el,"speedNum");
				CharactorDATA.crushNum=XMLUtil.getFloatData(el,"crushNum");
				CharactorDATA.bottomSpeedNum=XMLUtil.getFloatData(el,"bottomSpeedNum");
				break;
				case "game":

				gravity=XMLUtil.getFloatData(el,"gravity");
				break;
				case "floor":
				

				tanSpeed=XMLUtil.getFloatData(el,"speed");
				break;
				case "win":
				winMax=XMLUtil.getFloatData(el,"mx");
				break;
			} 
		}
	}
	
	
}
