/*
 * Ensures the current level's data is cached in ScenceData before play starts. A cached level goes
 * straight to onprepareGame. Otherwise the level is fetched as webURL + "level{n}.xml" (level 5
 * gives "level5.xml") or read from Resources at "level/level{n}", parsed into a LevelData and
 * cached. WindowManager.onPopUpWin then opens the game. The component is enabled only while a load
 * is running.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class WindowLoadLevel : MonoBehaviour {

	void Start () {
		//先隐藏
		this.enabled = false;
	}
	
	void Update () {
	}

	public void onLoadLevel()
	{
		this.enabled = true;
		print ("start load level:" + ScenceData.instance.currentScenceIndex + "/" + ScenceData.instance.currentLevelIndex);
		startLoadLevelData();
	}

	//开始加载流程
	public void startLoadLevelData()
	{
		// A non-null result means the level was loaded earlier, so no new download or read is
		// needed.
		LevelData ld = ScenceData.instance.getLeveldata (ScenceData.instance.currentLevelIndex);
		if(ld == null)
		{
			print ("loading new assets");
			if(GameConfig.isweb){
				StartCoroutine ("loadLevel");
			}else{
				resourceLevelData();
			}
		}else
		{
			onprepareGame ();
		}
	}

	//加载xml
	private IEnumerator loadLevel()
	{
		int currentLevel = ScenceData.instance.currentLevelIndex;
		string url = GameConfig.webURL + "level" + currentLevel + ".xml";
		WWW wwwData = new WWW (url);
		while(!wwwData.isDone)
		{
			Debug.Log("Getting GetXML"+url);
			yield return wwwData;
		}
		if(wwwData.error==null)
		{
			ParseLevelXml(wwwData);
		}else{
			onLoadErr();
		}
	}

	//解析Level xml文件
	public void ParseLevelXml(WWW www)
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (www.text);
		LevelData ld = new LevelData ();
		ld.initList (doc);
		// The level index is read again after the download, so the data is stored under whatever
		// level is current at that moment.
		int currentLevel = ScenceData.instance.currentLevelIndex;
		ScenceData.instance.addLevelData (currentLevel, ld);
		onprepareGame ();
	}

	private void onLoadErr()
	{
		Debug.Log("fail Getting GetXML");
		// Retries the whole load from the start, with no delay or limit.
		onLoadLevel ();
	}

	private void onprepareGame()
	{
		// Disables the component again once the data is ready.
		this.enabled = false;
		print ("load end....start game");
		WindowManager.WinManager.onPopUpWin ();
	}

	private void resourceLevelData()
	{
		int currentLevel = ScenceData.instance.currentLevelIndex;
		string url = "level/level" + currentLevel;
		TextAsset tex = Resources.Load (url, typeof(TextAsset)) as TextAsset;

		XmlDocument doc = new XmlDocument ();
		doc.Load (new System.IO.MemoryStream(tex.bytes));
		LevelData ld = new LevelData ();
		ld.initList (doc);
		ScenceData.instance.addLevelData (currentLevel, ld);
		onprepareGame ();
	}
}
