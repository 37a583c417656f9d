using UnityEngine;
using System;
using System.ComponentModel;
using Tapjoy; // Import the Tapjoy namespace

/// <summary>
/// Base interface for all callback events.  By extending this interface and implementing
/// its required methods, a callback class can receive callbacks from Tapjoy about 
/// display succeed/failed for all content.
/// </summary> 
public interface ITapjoyEvent
{
/**
* Called from Unity-extension event interface when the content request succeeds.
*
* @param tapjoyEvent
*            This event type identifies the result code returned to the app. This identifier
*            can be used to pass different beans of information to the app depending on how
*            the event is created in the push notification tool.
* @param contentIsAvailable
*            True if content is available, false otherwise.
*/
void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	
/**
* Called from Unity-extension event interface when the content request fails.
*
* @param tapjoyEvent
*            This event type identifies the result code returned to the app. This identifier
*            can be used to pass different beans of information to the app depending on how
*            the event is created in the push notification tool.
* @param error
*            The error message describing why the request failed.
*/
void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	
/**
* Called from Unity-extension event interface when the checkpoint request succeeds and returns data. 
*
* @param tapjoyEvent
*            Content Event.
* @param status
*            Content Availability. 
*            CONTENT_NOT_READY(NetWork Check/Device Limit Check/Data Size Check) = -1; CONTENT_READY = 0;
*/
void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	
/**
* Called from Unity-extension event interface when the content is about to appear.
*
* @param tapjoyEvent
*            Content Event.
*/
void ContentDidAppear(TapjoyEvent tapjoyEvent);
	
/**
* Called from Unity-extension event interface when the content is about to disappear.
*
* @param tapjoyEvent
*            Content Event.
*/
void ContentDidDisappear(TapjoyEvent tapjoyEvent);
	
/**
* Called from Unity-extension event interface when the content requests a specific action from the host application.
*
* @param tapjoyEvent
*            Content Event.
* @param tapjoyEventRequest
*            Object that contains the actions that should be executed.
*/
void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
	
/// <summary>
/// Used to control which display AD size will be used. There are three AD size options: 320X50, 640X100 or 768X90 pixels.
/// </summary> 
public enum TapjoyDisplayAdSize
{
	/// <summary>
	/// The numeric values are fixed at 0, 1 and 2; reordering the members would change them.
	/// </summary>
	[Description("320x50")]SIZE_320X50 = 0,
	[Description("640x100")]SIZE_640X100 = 1,
	[Description("768x90")]SIZE_768X90 = 2,
}

/// <summary>
/// Used to control what type of content to send to the offerwall view.  
/// See <c>OFFERWALL</c>, <c>VIDEO_AD</c>, or <c>FULL_SCREEN_AD</c> for more information.
/// </summary> 
public enum TapjoyViewType 
{
	/// <summary>
	/// Numbering differs from declaration intent: FULL_SCREEN_AD is 1 and VIDEO_AD is 2.
	/// </summary>
	OFFERWALL = 0,
	FULL_SCREEN_AD = 1,
	VIDEO_AD = 2,
}

/// <summary>
/// Full-screen ads between screens (WindowManager.checkGG). Outside a device there is no Tapjoy SDK
/// to fetch one, so, as in the editor, an ad is ready (isFullScreenAdReadyIndex 2) a moment after it
/// is requested, and a shown ad closes a moment later, which lets WindowManager open the screen it
/// held back (onGGPopUP); then the next ad is requested.
/// </summary>
public class TapjoySample : MonoBehaviour
{
	public static TapjoySample instance;
	/// <summary>
	/// 0 no ad, 1 loading, 2 ready (the scheme of IOSProvider).
	/// </summary>
	public int isFullScreenAdReadyIndex;
	/// <summary>
	/// True while a full-screen ad is up.
	/// </summary>
	public bool isShowingAd;
	public float adLoadTime = 1;
	public float adShowTime = 1;
	private float adTime;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		onGetFullScreenAD();
	}

	void Update()
	{
		if (isFullScreenAdReadyIndex == 1 && Time.time - adTime >= adLoadTime)
		{
			isFullScreenAdReadyIndex = 2;
		}
		if (isShowingAd && Time.time - adTime >= adShowTime)
		{
			isShowingAd = false;
			onGetFullScreenAD();
			WindowManager.WinManager.onGGPopUP();
		}
	}

	/// <summary>
	/// Requests the next full-screen ad.
	/// </summary>
	public void onGetFullScreenAD()
	{
		isFullScreenAdReadyIndex = 1;
		adTime = Time.time;
	}

	/// <summary>
	/// Shows the ready ad; it is used up, and its close is reported to WindowManager.
	/// </summary>
	public void onShowFullScreenAD()
	{
		isFullScreenAdReadyIndex = 0;
		isShowingAd = true;
		adTime = Time.time;
	}
}
