/*
 * Connects the game to native iOS code through the __Internal extern functions, for test payments,
 * full-screen ads, video checks and Tapjoy points. Calls go out through the externs, and results
 * come back as string messages that set the state fields or credit diamonds through WindowCJ.
 * Start sets the static instance and begins Tapjoy initialisation at once; a result of 2 from
 * initTapjoyEnd then pushes any spend still pending in PlayerPerfsData. The Tapjoy handlers keep
 * the stored totals in step with the native balance and refresh "upUI".
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOSProvider : MonoBehaviour
{
	
	private string trace = "等待中";
	private static IOSProvider _instance = null;
	public static IOSProvider instance {
		get {
			return _instance;
		}
	}
	
	public int videoIndex = 0;//0表示没有视频,1表示视频加载中,2表示视频ok
	/// <summary>
	/// Set to -1 by oninitTapjoy, then overwritten by whatever initTapjoyEnd parses; only 2
	/// triggers the pending spend.
	/// </summary>
	public int isTapjoyReadyIndex;//0表示没有Tapjoy,-1表示初始化中,2表示tapjoyok
	public int isFullScreenAdReadyIndex;//0没有插播广告,1表示初始化中,2表示插播广告ok
	
	void Start ()
	{		
		_instance = this;
		oninitTapjoy ();
		
	}
	
	void Update ()
	{
	}
	
	public void callAction (int idx)
	{
		// Prefixes the package with "1000", e.g. idx 3 gives "10003", the same form testResault
		// decodes.
		string result = "1000"+idx;
		testPay (result);
	}
	public void testResault (string res)
	{	
		// A result above 1000 counts as paid: "10003" parses to 10003 and its last digit 3 is
		// credited, while "1000" or less reopens the purchase window; a non-numeric string makes
		// int.Parse throw.
		int ti = int.Parse(res);
		if (ti > 1000) {
			string sll = res.Substring(res.Length-1,1);
			int ri = int.Parse(sll); 
			onPayOK (ri);		
		}else{
			WindowCJ.instance.openCJWin ();		
		}
	}
	
	private void onPayOK(int idx){
		WindowCJ.instance.doAddDiamond (idx);
	}
	
	//////////////////////////////////////////////
	[DllImport ("__Internal")]
	private static extern void initTapjoy ();
	
	[DllImport ("__Internal")]
	private static extern void testPay (string paycode);
	
	//////////////////////////////////////////////////////获取插播广告
	[DllImport ("__Internal")]
	private static extern void GetFullScreenAd ();
	
	//调用获取插播广告
	public void onGetFullScreenAd ()
	{
		// Marked as loading before the native request, and in the editor too, where no request is
		// sent and the flag stays at 1.
		isFullScreenAdReadyIndex = 1;
		if (!Application.isEditor) {
			GetFullScreenAd();
		}
	}
	
	[DllImport ("__Internal")]
	private static extern void ShowFullScreenAd ();
	
	//播放插播广告
	public void onShowFullScreenAd ()
	{
		ShowFullScreenAd ();
	}
	
	public void GetFullScreenAdResault (string result)
	{		
		// The native side reports the ad state as a number string, stored as is.
		isFullScreenAdReadyIndex = int.Parse (result);
	}
	
	//播放插播广告播放完毕
	public void ShowFullScreenAdEnd ()
	{
		WindowManager.WinManager.onGGPopUP ();
	}
	
	////////////////////////////////////////////////////////以上是插播广告
	
	//////////////////////////////////////////////////////判断视频状态
	
	[DllImport ("__Internal")]
	private static extern void checkVideo ();
	
	//购钻窗口 加载视频按钮 会调用
	public void onCheckVideo ()
	{
		// Only marks the video as loading; the native checkVideo is not called here.
		videoIndex = 1;
	}
	public void checkVideoEnd(string videoStr){
		
		// Stores the reported state, then lets the purchase window update its video button.
		videoIndex = int.Parse(videoStr);
		WindowCJ.instance.showVideoBtn();
	}
	
	///////////////////////////////////////////////播放视频
	[DllImport ("__Internal")]
	private static extern void showVideo ();
	
	public void showVideoEnd(string videoStr){
		// Only "1" rewards, crediting package 1, which WindowCJ maps to 10 diamonds.
		if (videoStr == "1") {
			WindowCJ.instance.doAddDiamond(1);
		}
	}
	
	public void callShowVideo(){
	}
	
	///////////////////////////////////////////////////播放视频结束
	
	/////////////////////////////////////////////////Tapjoy方式
	
	[DllImport ("__Internal")]
	private static extern void GetTapPoints ();
	
	[DllImport ("__Internal")]
	private static extern void showOffers ();
	
	[DllImport ("__Internal")]
	private static extern void SpendTapPoints (int spendNum);
	
	public void oninitTapjoy ()
	{
		// -1 marks initialisation in progress; in the editor no native call is made, so it stays
		// -1.
		isTapjoyReadyIndex = -1;
		if(!Application.isEditor){
		initTapjoy ();
		
		}
	}
	
	public void initTapjoyEnd (string result)
	{		
		isTapjoyReadyIndex = int.Parse (result);
		print ("unity result :" + result + "/isTapjoyReadyIndex:" + isTapjoyReadyIndex);
		if (isTapjoyReadyIndex == 2) {
			onSpendTapPoints ();
		}
	}
	
	public void onGetTapPoints ()
	{
		GetTapPoints ();
	}
	
	/** 成功增加和扣除后,Tapjoy.cs会发送这个消息回来-返回当前的钻石总量 */
	public void HandleGetTapPointsSucceeded (int totalPoints)
	{
		PlayerPerfsData.setTapjoyTotalDiamon (totalPoints);
		// Unlike the Android version, a fetched total also clears the pending spend.
		PlayerPerfsData.setTapjoyTotalDiamonSpend (0);
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}
	}
	
	public void onShowOffers ()
	{
		showOffers ();
	}
	
	public void HandleTapPointsEarned (int earnPoints)
	{
		// Adds to the stored total without refreshing the UI.
		int currentPoints = PlayerPerfsData.getTapjoyTotalDiamon () + earnPoints;
		PlayerPerfsData.setTapjoyTotalDiamon (currentPoints);
	}
	
	public void onSpendTapPoints ()
	{
		int _num = PlayerPerfsData.getTapjoyTotalDiamonSpend ();
		// Only a positive pending spend is sent to native code.
		if (_num > 0) {
			SpendTapPoints (_num);
		}
	}
	
	public void HandleSpendTapPointsSucceeded (int totalpoints)
	{
		PlayerPerfsData.setTapjoyTotalDiamon (totalpoints);
		PlayerPerfsData.setTapjoyTotalDiamonSpend (0);		
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}
	}
}
