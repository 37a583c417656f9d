using UnityEngine;

/// <summary>
/// The saved player data, kept in PlayerPrefs and saved on every change. Levels are keyed by their
/// 1-based number. A level's value is 0..3 for the best stars of a cleared level, 8 for unlocked
/// but not cleared, 9 for locked and -1 for a number outside 1..40.
/// </summary>
public class PlayerPerfsData {
	public const int LEVEL_COUNT=40;
	public const int LEVEL_OPEN=8;
	public const int LEVEL_LOCKED=9;

	private static void setInt(string key,int value){
		PlayerPrefs.SetInt(key,value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Sound is on unless it was turned off.
	/// </summary>
	public static bool getActivitySound(){
		return PlayerPrefs.GetInt("sound",1)==1;
	}
	public static void setActivitySound(bool vl){
		setInt("sound",vl?1:0);
	}

	public static int getGold(){
		return PlayerPrefs.GetInt("gold",0);
	}
	/// <summary>
	/// Adds delta, which is negative for a purchase.
	/// </summary>
	public static void addGold(int delta){
		setInt("gold",getGold()+delta);
	}
	public static int getDiamon(){
		return PlayerPrefs.GetInt("diamon",0);
	}
	public static void addDiamon(int delta){
		setInt("diamon",getDiamon()+delta);
	}

	/// <summary>
	/// Count owned of item 0..8 (the buffer type order).
	/// </summary>
	public static int getItemNum(int item){
		return PlayerPrefs.GetInt("item"+item,0);
	}
	public static void setItemNum(int item,int num){
		setInt("item"+item,num);
	}
	/// <summary>
	/// The item on the skill button, -1 for none.
	/// </summary>
	public static int getCurrentItemIndex(){
		return PlayerPrefs.GetInt("currentItem",-1);
	}
	public static void setCurrentItem(int item){
		setInt("currentItem",item);
	}

	/// <summary>
	/// Level 1 starts unlocked (8), the others locked (9).
	/// </summary>
	public static int getLevelStars(int level){
		if(level<1 || level>LEVEL_COUNT){
			return -1;
		}
		return PlayerPrefs.GetInt("level"+level,level==1?LEVEL_OPEN:LEVEL_LOCKED);
	}
	/// <summary>
	/// Keeps the best result: returns true and stores stars (0..3) when it beats the saved one,
	/// including a first clear.
	/// </summary>
	public static bool setLevelStar(int level,int stars){
		if(level<1 || level>LEVEL_COUNT){
			return false;
		}
		if(stars<0){
			stars=0;
		}
		if(stars>3){
			stars=3;
		}
		int old=getLevelStars(level);
		int best=(old>=0 && old<=3)?old:-1;
		if(stars>best){
			setInt("level"+level,stars);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Turns a locked level into unlocked-not-cleared and returns true; false when it was already
	/// open or the number is outside 1..40 (41 follows a win of the last level).
	/// </summary>
	public static bool unlockLevel(int level){
		if(getLevelStars(level)==LEVEL_LOCKED){
			setInt("level"+level,LEVEL_OPEN);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Wipes the progress: every level back to its start value, the tutorial flags and the loss
	/// count. Gold, diamonds and items are kept.
	/// </summary>
	public static void resetGame(){
		for(int i=1;i<=LEVEL_COUNT;i++){
			PlayerPrefs.SetInt("level"+i,i==1?LEVEL_OPEN:LEVEL_LOCKED);
		}
		for(int g=1;g<=4;g++){
			PlayerPrefs.SetInt("newHand"+g,0);
		}
		PlayerPrefs.SetInt("lossCount",0);
		PlayerPrefs.Save();
	}
	public static void addLossCount(){
		setInt("lossCount",PlayerPrefs.GetInt("lossCount",0)+1);
	}

	/// <summary>
	/// Tutorial step g (1..4): 0 not shown yet, 1 shown.
	/// </summary>
	public static int getNewHandType(int g){
		return PlayerPrefs.GetInt("newHand"+g,0);
	}
	public static void setNewHandType(int g){
		setInt("newHand"+g,1);
	}
	/// <summary>
	/// Jumps in the air stay locked until the level 2 guide has been shown.
	/// </summary>
	public static bool getJumpLock(){
		return getNewHandType(2)==0;
	}
	/// <summary>
	/// Skills and the shop stay locked until the level 4 guide has been shown.
	/// </summary>
	public static bool getSkillLock(){
		return getNewHandType(4)==0;
	}

	/// <summary>
	/// Tapjoy currency balance as the SDK last reported it; separate from the diamonds.
	/// </summary>
	public static int getTapjoyTotalDiamon(){
		return PlayerPrefs.GetInt("tapjoyTotal",0);
	}
	public static void setTapjoyTotalDiamon(int num){
		setInt("tapjoyTotal",num);
	}
	/// <summary>
	/// Tapjoy points still to be spent through the SDK.
	/// </summary>
	public static int getTapjoyTotalDiamonSpend(){
		return PlayerPrefs.GetInt("tapjoySpend",0);
	}
	public static void setTapjoyTotalDiamonSpend(int num){
		setInt("tapjoySpend",num);
	}

	/// <summary>
	/// Reward for a shared Weibo post.
	/// </summary>
	public static void onweiboOK(){
		addDiamon(5);
	}
}
