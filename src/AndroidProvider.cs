/*
 * Connects the game's diamond purchases, Weibo sharing and Tapjoy points to the Android activity
 * that UnityPlayer.currentActivity exposes. callInit and callAction call Java methods on that
 * activity, and initok, payOK and payFail take one string each, which is the form of a message
 * sent by name to this object. The Tapjoy handlers store point totals in PlayerPerfsData and ask
 * the "upUI" object to refresh. The static instance is only set in Start, so WindowCJ's calls
 * through AndroidProvider.instance need that Start to have run first.
 */
using UnityEngine;
public class AndroidProvider : MonoBehaviour
{
    /// <summary>
    /// Stays null until Start runs on some instance; if more than one instance exists, the one
    /// whose Start runs last wins.
    /// </summary>
    private static AndroidProvider _instance;
    public static AndroidProvider instance
    {
        get
        {
            return _instance;
        }
    }
	
    void Start ()
    {	
        _instance = this;
		Debug.Log("--------111111111111111111");
		Debug.Log("--------3333333333333333333333333");
    }
    
    void Update ()
    {
	
    }
	
	/// <summary>
	/// Each Java call resets this and appends a step after each bridge call, so it shows how far
	/// the last call got; nothing in this class reads it.
	/// </summary>
	string trace = string.Empty;
	string packageStr = "com.unity3d.player.UnityPlayer";	
	string activityStr = "currentActivity";
	public void callInit(){
		// Debug type 3 skips Java entirely and goes straight to the success path with an empty
		// code.
		if(GameConfig.debugType == 3){
			initok(string.Empty);
			return;
		}
		trace="testnormal1";
		AndroidJavaClass aj = new AndroidJavaClass (packageStr);
		trace+="\n" + aj;

		// The Java method is invoked on the activity object, not on the UnityPlayer class.
		AndroidJavaObject unityActivity = aj.GetStatic<AndroidJavaObject>(activityStr);
		trace+="\n" + unityActivity;
		unityActivity.Call ("initPay");
		trace+="\n================";	
	}
	
    public void callAction (int idx)
    {
		if(GameConfig.debugType == 3){
			// Builds a fake pay code whose last character is the package, e.g. idx 4 gives
			// "12312312314", so payOK credits package 4.
			payOK("1231231231"+ idx);
			return;
		}
		trace="startPay";
        AndroidJavaClass aj = new AndroidJavaClass (packageStr);
		trace+="\n" + aj;
        AndroidJavaObject unityActivity = aj.GetStatic<AndroidJavaObject>(activityStr);
		trace+="\n" + unityActivity;
        // The package index crosses to Java as a string, e.g. 3 becomes "3".
        unityActivity.Call ("startPay",idx + "");
		trace+="\n================";
    }
	
	private void initok(string code){
		trace = "intiok=" +code;
		print ("init ok  in unity-----------");
		WindowCJ.instance.openCJWin ();
		print ("init ok  in unity-------------");
		
	}
	
	private void payOK(string paycode){
		trace = "paycode="+paycode;
		// Only the last character is parsed as the package number, e.g. "…5" gives 5; a non-digit
		// last character makes int.Parse throw.
		onPayOK (int.Parse (paycode.Substring(paycode.Length - 1,1)));
	}
	
	private void onPayOK(int idx){
		WindowCJ.instance.doAddDiamond (idx);
	}
	
	private void payFail(string paycode){
		trace = "payfail="+paycode;
		WindowCJ.instance.openCJWin ();
	}
	
	/** 成功增加和扣除后,Tapjoy.cs会发送这个消息回来-返回当前的钻石总量 */
	public void HandleGetTapPointsSucceeded(int totalPoints)
	{
		PlayerPerfsData.setTapjoyTotalDiamon (totalPoints);
		
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}	
		// Once the total has been stored, any spend still pending locally is pushed to Tapjoy.
		onSpendTapPoints ();
	}
	
	public void onShowOffers(){
		TapjoyPlugin.ShowOffers();
	}
	
	public void HandleTapPointsEarned(int earnPoints)
	{
		// Earned points are added to the stored total rather than replacing it, e.g. 40 stored
		// plus 15 earned gives 55.
		int currentPoints = PlayerPerfsData.getTapjoyTotalDiamon () + earnPoints;
		PlayerPerfsData.setTapjoyTotalDiamon (currentPoints);
		
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}
	}
	
	public void onSpendTapPoints(){
	    int _num = PlayerPerfsData.getTapjoyTotalDiamonSpend ();
		// A pending spend of zero or less sends nothing.
		if(_num > 0)
		{
			print ("c# spend diamon"+_num);
		    TapjoyPlugin.SpendTapPoints(_num);
		}
	}
	
	public void HandleSpendTapPointsSucceeded(int totalpoints)
	{
		PlayerPerfsData.setTapjoyTotalDiamon (totalpoints);
		// Clearing the pending spend after success stops onSpendTapPoints from charging the same
		// amount again.
		PlayerPerfsData.setTapjoyTotalDiamonSpend (0);
		
		updateUI ();
	}
	
	/////////////////////////////////////////////////以下新方案
	public void onSendWeiBo (int levelIndex)
	{
	    // In the editor there is no Android activity, so the call is skipped.
	    if (Application.isEditor)
	    {
	        return;
	    }		
	    using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
	    {
	        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
	        {
	            // Java receives a 1-based level as a string, e.g. levelIndex 0 is sent as "1".
	            jo.Call ("onSendWeiBo", "" + (levelIndex + 1));
	        }
				
	    }
	}
	
	public void weibook(string UIEND){//微博发送成功的回调代码
		
		PlayerPerfsData.onweiboOK ();
		updateUI ();
	}
	
	private void updateUI(){
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}	
	}
	
	public void showJavaMsg(string msg)
	{
	    if (Application.isEditor)
	    {
	        return;
	    }		
	    using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
	    {
	        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
	        {
	            jo.Call ("showJavaMsg", msg);
	        }
				
	    }
	}
	/// <summary>
	/// Calls any activity method by name with one string argument; the overload below calls it with
	/// none.
	/// </summary>
	public void callJavaStr(string fucstr, string param)
	{
		if (Application.isEditor)
		{
			return;
		}	
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				jo.Call (fucstr, param);
			}
			
		}
	}
	public void callJavaStr(string fucstr)
	{
		if (Application.isEditor)
		{
			return;
		}	
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				jo.Call (fucstr);
			}
			
		}
	}
	
}
