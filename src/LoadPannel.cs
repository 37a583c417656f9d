/*
 * Loading screen that fetches the config XML and per-level XML over HTTP, shows progress text
 * through OnGUI, and drives startup and level entry by events. LOADCONFIGDATA starts the config
 * fetch, whose parse posts START_UI. A level request goes through prepareLoadLevelData and then
 * startLoadLevelData, which reuses cached data or downloads and parses it before posting
 * START_GAME.
 */
using UnityEngine;
using System.Collections;

public class LoadPannel : BasePannel {
	
	/// <summary>
	/// -1 marks a failed level load whose countdown Update runs through checkHide.
	/// </summary>
	private int loadType=0;
	private float countTime=0;
	/// <summary>
	/// 0 means idle or loading, 1 means config parsed, and -1 means the config fetch failed.
	/// </summary>
	private int _loadConfig=0;
	/// <summary>
	/// -1 means no level request is pending.
	/// </summary>
	private int levelIndex=-1;
	private bool isLoad=true;
	protected string showWord=string.Empty;
	
	private string webDataPath="http://game-assets.example/egg/";

	
	public override void Awake() {
		// Base Awake is not called, so there is no background, no cover and no initial hide.
		startPosition=new Vector3(0,0,0);
		initMtweens();
		if(!isLoad){
			showPannel();
		}
	}
	public override void showPannel(){
		base.showPannel();
	}
	public override void hidePannel(){
		base.hidePannel();
	}	
	
	public void prepareLoadLevelData(LoadLevelDataEvent evt){
		// A new request is taken only when none is pending; the pending request is cleared once
		// the level starts or the failure countdown ends.
		if (levelIndex==-1) {
			print("evt.worldIndex:"+evt.worldIndex);
			ScenceData.instance.currentScenceIndex=evt.worldIndex;
			levelIndex=evt.levelIndex;
			shoWord("Loading level "+levelIndex+"...");			
			showPannel();
		}

	}
	// Update is called once per frame
	void Update () {
		if(EventManager.instance.getMessage(EventEnum.LOADCONFIGDATA)!=null ){
				startLoadConfig();
				showPannel();
		}
		if(EventManager.instance.getMessage(EventEnum.GAME_INIT_OK)!=null){			
			hidePannel();
			doShowGame();
		}		
		if(loadType==-1){
			checkHide();		
		}
		if(EventManager.instance.getMessage(EventEnum.HIDE_LOAD_PANNEL)!=null){
			hidePannel();	
		}
		
		
		
	}
	void OnGUI() {
		GUI.color=Color.red;
		GUI.Label(new Rect(transform.position.x+100, 100, 100, 20), showWord);
	}
	private void shoWord(string msg){
		print(msg);
		showWord=msg;
	}
	public void startLoadLevelData(){
		if(levelIndex!=-1){
			shoWord("Loading...");
			loadType=0;
			// Level data already cached in ScenceData skips the download.
			if(ScenceData.instance.getLeveldata(levelIndex)==null ){
				print("loading new assets");
				EventManager.instance.sendMessage(new Eventt(EventEnum.HIDE_LEVEL_BTN));
				EventManager.instance.sendMessage(new Eventt(EventEnum.CLEAR_GAME));
				StartCoroutine("loadLevel");
			}else{
				onprepareGame();
			}
		}
	}
	IEnumerator loadLevel(){
		// Scene index 0 and level 3 give scence1/level3.xml under webDataPath.
		string url=webDataPath+"scence"+(ScenceData.instance.currentScenceIndex+1)+"/level"+levelIndex+".xml";
		WWW wwwData=new WWW(url);
		while(!wwwData.isDone)
        {
           Debug.Log("Getting GetXML"+url);
            yield return wwwData;
        }
		if(wwwData.error==null){
			ParseLevelXml(wwwData);			
		}else{
			onLoadErr();	
		}
	}
	public void ParseLevelXml(WWW  www)
	{
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		// With no resolver, external references in the XML are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(www.text);
		LevelData ld=new LevelData();
		ld.initList(xmlDoc);
		// Caching must happen before onprepareGame resets levelIndex to -1.
		ScenceData.instance.addLevelData(levelIndex,ld);
		onprepareGame();
	}
	private void onLoadErr(){
		shoWord("load faile!");
		Debug.Log("fail Getting GetXML");
		countTime=Time.time;
		loadType=-1;
	}
	private void checkHide(){
		float elapsed=Time.time-countTime;
		// Shows the whole seconds left, e.g. 1.3 s elapsed shows 3. After more than 3 s the
		// request is dropped and SHOW_LEVEL_BTN is posted.
		float cdt = 4-elapsed;
		shoWord("load faile!:  "+cdt.ToString("f0"));
		if(Time.time-countTime>3){
			//hide
			loadType=0;	levelIndex=-1;
			hidePannel();
			EventManager.instance.sendMessage(new Eventt(EventEnum.SHOW_LEVEL_BTN));
		}
	}
	private void onprepareGame(){
		shoWord("Initing game...!");
		ScenceData.instance.currentLevelIndex=levelIndex;
		levelIndex=-1;
		loadType=0;
		EventManager.instance.sendMessage(new Eventt(EventEnum.START_GAME));
	}

	//starloadData
	private void startLoadConfig(){
		shoWord("Loading data ...");
		// Skips once the config is parsed; a failed fetch (-1) is reset here so the load can run
		// again.
		if(_loadConfig!=1){
			_loadConfig=0;
			StartCoroutine("loadConfig");
		}
	}
	IEnumerator loadConfig(){
		string url=webDataPath+"config.xml";
		WWW wwwData=new WWW(url);
		while(!wwwData.isDone)
        {
            yield return wwwData;
        }
		if(wwwData.error==null){
			ParseConfigXml(wwwData);			
		}else{
			onLoadConfigError();
			
		}
	}
	private void onLoadConfigError(){
		_loadConfig=-1;
		shoWord("load err! Click to retry");
	}
	public void ParseConfigXml(WWW  www)
	{
		shoWord("Initing...");
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(www.text);
		// Textures are set up before the config is read, and START_UI is posted only after
		// _loadConfig is 1.
		TextTureData.instance.initTextureArr();
		GameConfig.initConfig(xmlDoc);
		_loadConfig=1;
		EventManager.instance.sendMessage(new Eventt(EventEnum.START_UI));
	}
	//hidden 
	public void doShowGame(){		
		EventManager.instance.sendMessage(new Eventt(EventEnum.CLEAR_LOAD));
	}
	public void onGameBack(){
		showPannel();
	}
	private void onShowBack(){
		GameConfig.gameStatu=GameStatuEnum.GAME_FREE;
		hidePannel();
		EventManager.instance.sendMessage(new Eventt(EventEnum.START_UI));
	}
	
}
