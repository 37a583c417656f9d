/// <summary>
/// Resource paths for UI art, grouped under ui/, message/ and btns/, plus an IMGLink enum whose 19
/// members getLink maps to those paths by name through a switch. Every named member has a case, so
/// an empty string comes back only for an integer cast to IMGLink outside 0 to 18. Enum numbers do
/// not follow the order of the constants (levelSelectBtn is 12 and containueBtn is 13), so changing
/// a member's number changes which path a stored integer maps to.
/// </summary>
public class TextureEnum
{
	public const string mainTexture="ui/main";
	public const string level1Texture="ui/level1";
	public const string level2Texture="ui/level2";
	public const string level3Texture="ui/level3";
	public const string level4Texture="ui/level4";
	public const string  WinnTexture="message/pannelWin";
	public const string  FailTexture="message/pannelFail";
	//btns
	public const string startBtn="btns/start";
	public const string teamBtn="btns/team";
	public const string helpBtn="btns/help";
	public const string extBtn="btns/ext";
	public const string levelBtn="btns/level";
	public const string containueBtn="message/containue";
	public const string levelSelectBtn="message/level";
	public const string replaylBtn="message/replay";
	public const string levelBtn2="btns/level2";
	public const string levelLock="btns/levelLock"; 
	public const string levelStar="btns/levelStar";
	public const string levelBtn3="btns/level3";
	
	public enum IMGLink{ 
		mainIMG=0,level1IMG=1,level2IMG=2,level3IMG=3,level4IMG=4,winIMG=5,failIMG=6
		,startBtn=7,teamBtn=8,helpBtn=9,extBtn=10,levelBtn=11,levelSelectBtn=12,containueBtn=13,replaylBtn=14
		,levelBtn2=15,levelLock=16,levelStar=17,levelBtn3=18}

	public static string getLink(IMGLink ty){
		string url=string.Empty;
		switch(ty){
			case IMGLink.mainIMG:
				url=mainTexture;
				break;
			case IMGLink.level1IMG:
				url=level1Texture;	
				break;
			case IMGLink.level2IMG:
				url=level2Texture;
				break;
			case IMGLink.level3IMG:
				url=level3Texture;
				break;
			case IMGLink.level4IMG:
				url=level4Texture;				
				break;
			case IMGLink.winIMG:
				url=WinnTexture;
				break;
			case IMGLink.failIMG:
				url=FailTexture;	
				break;
			case IMGLink.startBtn:
				url=startBtn;
				break;
		    case IMGLink.teamBtn:
				url=teamBtn;
				break;
			case IMGLink.helpBtn:
				url=helpBtn;
				break;
			case IMGLink.extBtn:
				url=extBtn;
				break;
			case IMGLink.levelBtn:
				url=levelBtn;
				break;
			case IMGLink.levelSelectBtn:
				url=levelSelectBtn;
				break;
			case IMGLink.containueBtn:
				url=containueBtn;
				break;
			case IMGLink.replaylBtn:
				url=replaylBtn;
				break;
			case IMGLink.levelBtn2:
				url=levelBtn2;
				break;
			case IMGLink.levelLock:
				url=levelLock;
				break;
			case IMGLink.levelStar:
				url=levelStar;
				break;
			case IMGLink.levelBtn3:
				url=levelBtn3;
				break;
		}
		return url;
	}
}
