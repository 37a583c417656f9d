/*
 * Switches between screen panels behind a transition object, scenceMov. startPopPannel shows the
 * cover and changes the music. doPopPannel removes the old panel and may hold the switch for a
 * full-screen ad. okPopPannel then either asks scenceMov to load a level or creates the new panel
 * and hides the cover. popState tracks the stage, and GameConfig.isProgress blocks a new switch
 * while one runs.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour {
	public enum winEnum{main,level,shop,game,piantou,pianwei};
	public GameObject scenceMov;
	private winEnum winShow ;
	public GameObject currentPannel;
	public GameObject[] pannelPres;
	public static WindowManager WinManager;
	/// <summary>
	/// Stages: -1 before any switch, 0 started, 1 waiting for an ad to close, 2 showing the new
	/// screen, 3 panel created.
	/// </summary>
	private int popState = -1;
	private CameraScript camScript ;
	
	
	void Awake(){
		if(WinManager!=null){
			WinManager = null;
		}
		WinManager = this;
		
		GameConfig.iniScreen();
		
		camScript = Camera.main.gameObject.GetComponent("CameraScript") as CameraScript;
		
		scenceMov.SetActive(true);
		if(GameConfig.debugType==2){
			winShow = winEnum.level;
		}
	}
	private int showCount = 5;
	private int totalCount = 5;
	public void startPopPannel(winEnum win){
		popState = 0;
		iTween.Stop();
		Resources.UnloadUnusedAssets();
		MainPopUpSys.instance.hideExt();
		// A switch already in progress is ignored, but popState and the cleanup steps above have
		// already run.
		if(GameConfig.isProgress)return;
		BufferManager.manager.clearBuffer();
		winShow = win;
		onMov();
		changeBackSound();
	}
	public void doPopPannel(){
		clearCurrentPannel();
		if(checkGG()){
			popState = 1;
		}else{
			okPopPannel();
		}
	}
	public void onGGPopUP(){
		// Only a switch held back by checkGG continues; an ad close at any other stage is ignored.
		if(popState==1){
			okPopPannel();
		}
	}
	public void okPopPannel(){
		popState = 2;
		if(winShow==winEnum.game){
			onLoadLevel();
		}else{
			onPopUpWin();
			onWinInitOver();
		}
	}
	
	private bool checkGG(){
		if(winShow == winEnum.game ||winShow == winEnum.level){
			// Counts game and level switches. Starting from 5, the fifth shows an ad if one is
			// ready; if not, the count stays at or below 0 and the next such switch tries again.
			showCount--;
			if(showCount<=0&&TapjoySample.instance.isFullScreenAdReadyIndex==2){
				showCount = totalCount;
				TapjoySample.instance.onShowFullScreenAD();
				return true;
			}
		}
		return false;
	}
	
	public void popOver(){
		scenceMov.SetActive(false);
		GameConfig.isProgress = false;
		if(winShow == winEnum.game){
			transform.parent.BroadcastMessage("checkGuide");
		}
	}
	private void clearCurrentPannel(){
		ContainerMove.getInstance().clearBackItems();
		MainPopUpSys.instance.hideBack();
		if(currentPannel!=null){
			Destroy(currentPannel);
			currentPannel = null;
			Resources.UnloadUnusedAssets();
		}
	}
	
	private void onMov(){
		int typeNum = 0;
		if(winShow == winEnum.game){
			typeNum = 1;
		}
		scenceMov.SetActive(true);
		scenceMov.SendMessage("startShowWin",typeNum);
		GameConfig.isProgress = true;
	}
	public void onPopUpWin(){
		popState = 3;
		if(winShow == winEnum.game){
			initGame();
		}
		int index = (int)winShow;
		// Panel prefabs are indexed in the enum's order, so main is 0 and pianwei is 5.
		GameObject obj = pannelPres[index];
		currentPannel = (Instantiate(obj)) as GameObject ;
		currentPannel.transform.parent = this.transform.parent;
	}
	private void initGame(){
		CharactorDATA.heartNum = 3;
	}
	public void onWinInitOver(){
		scenceMov.SendMessage("startHideWin");
	}
	private void onLoadLevel(){
		scenceMov.SendMessage("onLoadLevel");
	}

	public void resetCamera(){
		camScript.reset();
	}
	
	private void changeBackSound(){
		string str = string.Empty;
		switch(winShow ){
		case winEnum.game :
			// Scene index 0 plays SoundGame1.
			str = "SoundGame"+(ScenceData.instance.currentScenceIndex+1);
			break;
		case winEnum.level:
			str = "SoundMain";
			break;
		case winEnum.pianwei:
			str = "SoundMain";
			break;
		}
		SoundManager.instance.changeBackSound(str);
	}
	
}
