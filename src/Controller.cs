using UnityEngine;
using System.Collections;

/// <summary>
/// Play input of the game panel ("windowGame"): a tap during play (gameStatu 1) that is not on a
/// button makes the egg charge or jump toward it, and items are turned into buffers. It also keeps
/// the frame rate that EggController divides by.
/// </summary>
public class Controller : MonoBehaviour {
	public static Controller instance;
	/// <summary>
	/// 1 when the next doUseItem comes from a capsule picked up in the level (free); 0 for the skill
	/// button, which uses one of the stock. doUseItem sets it back to 0.
	/// </summary>
	public int controllType;

	void Awake(){
		instance = this;
		// Assumed 60 until frames are measured, so nothing divides by 0 before the first Update.
		GameConfig.gameFrame = 60;
		GameConfig.gameAvgFrame = 60;
	}

	void Update(){
		if(Time.deltaTime > 0){
			GameConfig.gameFrame = 1f / Time.deltaTime;
			// A running average, e.g. a steady 60 fps stays 60 and a single slow frame moves it a tenth.
			GameConfig.gameAvgFrame += (GameConfig.gameFrame - GameConfig.gameAvgFrame) * 0.1f;
		}
		if(GameConfig.gameStatu == GameStatuEnum.GAME_PLAY && Input.GetMouseButtonDown(0)){
			StartCoroutine("checkTap");
		}
	}

	/// <summary>
	/// Decided at the end of the press frame, once a button under the pointer has had its
	/// OnMouseDown, so a press on the pause or skill button is not also a jump.
	/// </summary>
	private IEnumerator checkTap(){
		yield return new WaitForEndOfFrame();
		if(ButtonBase.pressTime != Time.time && GameConfig.gameStatu == GameStatuEnum.GAME_PLAY){
			GameObject player = PlayerUtil.getPlayerGmaeObject();
			if(player != null){
				EggController egg = player.GetComponent("EggController") as EggController;
				egg.onClick();
			}
		}
	}

	/// <summary>
	/// Starts the buffer of an item (index 0..8 is BufferManager.BUFFER_TYPE). From the skill button
	/// (controllType 0) one item of the stock is used; a capsule picked up in the level (1) is free.
	/// </summary>
	public void doUseItem(int item){
		if(controllType == 0){
			PlayerPerfsData.setItemNum(item, PlayerPerfsData.getItemNum(item) - 1);
		}
		controllType = 0;
		BufferManager.manager.addBuffer((BufferManager.BUFFER_TYPE)item);
	}
}
