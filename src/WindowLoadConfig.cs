/*
 * Loads the game configuration XML once, from GameConfig.webURL in web builds or from Resources at
 * "level/config" otherwise. The XML is passed to GameConfig.initConfig, and then this component
 * disables itself and tells WindowManager to move on with doPopPannel.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class WindowLoadConfig : MonoBehaviour {

	private bool isStartLoad = false;

	void Start () {
	}

	void Update () {
	
	}

	public void startLoadXMl()
	{
		if (!isStartLoad) {
			isStartLoad = true;
			if (GameConfig.isweb) {
				startLoadConfig ();
			} else {
				resourceCnfigData ();
			}
		}
	}

	/// <summary>
	/// 0 = loading, 1 = loaded, -1 = last attempt failed. Only 1 blocks a new load.
	/// </summary>
	private int _loadConfig;
	private void startLoadConfig()
	{
		if (_loadConfig != 1) {
			_loadConfig = 0;
			StartCoroutine ("loadConfig");
		}
	}

	private IEnumerator loadConfig()
	{
		string url = GameConfig.webURL + "config.xml";
		print ("url-----" + url);
		WWW wwwData = new WWW (url);
		while (!wwwData.isDone) {
			// Yields on the request until it completes; a failed request also completes, with
			// error set.
			yield return wwwData;
		}
		if (wwwData.error == null) {
			ParseConfigXml (wwwData);
		} else {
			onLoadConfigError();
		}
	}

	private void onLoadConfigError()
	{
		print ("load faild");
		_loadConfig = -1;
		// Retries straight away, with no delay or limit, until a download succeeds.
		startLoadConfig ();
	}

	//解析config xml文件
	public void ParseConfigXml(WWW www)
	{	
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (www.text);
		initConfig (doc);
	}

	private void resourceCnfigData()
	{
		string url = "level/config";
		TextAsset tex = Resources.Load (url, typeof(TextAsset)) as TextAsset;
		
		XmlDocument doc = new XmlDocument ();
		doc.Load (new System.IO.MemoryStream(tex.bytes));
		initConfig (doc);
	}

	/// <summary>
	/// GameConfig must be filled before doPopPannel, because the next panel runs after it.
	/// </summary>
	private void initConfig(XmlDocument doc)
	{
		GameConfig.initConfig (doc);
		_loadConfig = 1;
		this.enabled = false;
		WindowManager.WinManager.doPopPannel ();
	}

}
