using UnityEngine;

public class MovieFail : MonoBehaviour {
	/**动画播放完毕显示按钮**/
	public void onMovieEnd(){
		// State 3 makes Main show the win panel.
		GameConfig.gameStatu = GameStatuEnum.GAME_FAIL;
	}
	/// <summary>
	/// End event of the win movie (pre/animationWin): state 4 makes WindowENd show the win panel.
	/// </summary>
	public void onWinEnd(){
		GameConfig.gameStatu = GameStatuEnum.GAME_WIN;
	}
}
