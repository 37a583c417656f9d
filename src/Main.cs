/*
 * Runs the top-level flow by polling EventManager each frame. The first frame requests config
 * loading, and after that the events start or clear the game, show loading and load level data, or
 * open the UI. A game start also resets the hearts and the camera height. Win and fail states show
 * or hide the win prefab on their own.
 */
using UnityEngine;


public class Main : MonoBehaviour{

	// 游戏
	public GameObject gamePre;
	// UI
	public GameObject uiPre;

	// 加载
	public GameObject loadPre;
	public GameObject gameInstance;
	public GameObject uiInstance;
	public GameObject loadInstance;

	//wind
	public GameObject winPre;
	public GameObject winInstance;
	private bool isStart;

	private void Awake(){
		Application.targetFrameRate = 60;
		// Uses a fixed design width of 600, like GameConfig.iniScreen.
		GameConfig.screenHeight= 600 *Screen.height/ Screen.width;
	}

	void Start(){

	}
	void Update () {
		// isStart makes the config load request go out only on the first Update.
		if(!isStart){
			isStart=true;
			EventManager.instance.sendMessage(new Eventt(EventEnum.LOADCONFIGDATA));
		}
		/**开始游戏的进程**/
		if(EventManager.instance.getMessage(EventEnum.START_GAME)!=null){
			// Both the old game and the UI are removed before a new game prefab is created, so
			// only one game instance exists.
			clearGame();
			clearUI();
			initGameData();
			gameInstance=Instantiate(gamePre) as GameObject;
		}
		/**清除游戏**/
		if(EventManager.instance.getMessage(EventEnum.CLEAR_GAME)!=null){
			clearGame();
		}
		/**清除Loading**/
		if(EventManager.instance.getMessage(EventEnum.CLEAR_LOAD)!=null){
			clearLoad();
		}
		if(EventManager.instance.getMessage(EventEnum.SHOW_LOAD)!=null){
			createLoad();
		}
		/** 从关卡开始加载,关卡载入  SHOW_LOAD => a **/
		LoadLevelDataEvent ents=EventManager.instance.getMessage(EventEnum.LOAD_DATA) as LoadLevelDataEvent;
		if(ents!=null){
			/**开始创建UI**/
			createLoad();
			// Needs an object named "loadUI" with a LoadPannel, which is expected from the load
			// prefab that createLoad has just instantiated.
			LoadPannel lp=GameObject.Find("loadUI").GetComponent("LoadPannel") as LoadPannel;
			
			lp.prepareLoadLevelData(ents);
		}

		if(EventManager.instance.getMessage(EventEnum.START_UI)!=null){
			clearGame();
			uiInstance=(GameObject)Instantiate(uiPre);
			if(GameConfig.isInited){//面板从初始化开始
				string showStr=string.Empty;
				// showType 0 opens the main panel and 1 opens the level panel; any other value
				// sends an event with an empty name.
				switch(GameConfig.showType){
					case 0:
					showStr=EventEnum.SHOW_MAIN_PANNEL;
					break;
					case 1:
					showStr=EventEnum.SHOW_LEVEL_PANNEL;
					break;
				}
				EventManager.instance.sendMessage(new Eventt(showStr));
			}
		}
		
		checkWinPannel();
		
	}
	
	
	//初始化一些游戏变量
	private void initGameData(){
		GameConfig.charactorYPosition=0;
		CharactorDATA.heartNum=3;
	}
	private void clearUI(){
		if(uiInstance!=null){
			Destroy(uiInstance);
			uiInstance=null;
		}
	}
	private void clearLoad(){
		if(loadInstance!=null){
		}
	}
	private void createLoad(){
		if(loadInstance==null){
			loadInstance=Instantiate(loadPre) as GameObject;
		}
	}
	/**清楚游戏内容**/
	private void clearGame(){
		Resources.UnloadUnusedAssets();
		
		if(gameInstance!=null){
			Destroy(gameInstance);
			gameInstance=null;
			//重置位置
			resetCamera();
		}
	}
	
	//重置镜头
	private void resetCamera(){
		// Puts the camera's bottom edge at y 0, since y equals orthographicSize, and centres it at
		// x 300, which is half the 600-unit design width.
		Camera.main.transform.position=new Vector3(300,Camera.main.orthographicSize,-100);
		GameConfig.charactorYPosition=0;
	}
	//胜利面板
	private void checkWinPannel(){
		// The win prefab is shown on both the win and fail statuses and removed as soon as the
		// status is anything else.
		if(GameConfig.gameStatu==GameStatuEnum.GAME_WIN || GameConfig.gameStatu==GameStatuEnum.GAME_FAIL){
			if(winInstance==null){
				showWin();
			}
		}
		if(GameConfig.gameStatu!=GameStatuEnum.GAME_WIN && GameConfig.gameStatu!=GameStatuEnum.GAME_FAIL){
			if(winInstance!=null){
				hideWin();
			}
		}	
	}
	private void showWin(){


		if(winInstance==null){
			winInstance=Instantiate(winPre) as GameObject;
		}
		
	}
	private void hideWin(){
		if(winInstance!=null){
			Destroy(winInstance);
		}
	}
}
