/// <summary>
/// String keys for EventManager event types. Each value equals its constant's name, so the keys
/// stay distinct, and a sender and a poller must use the same constant for an event to be picked
/// up.
/// </summary>
public class EventEnum
{
	 public const string UI_SHOW_Effect="UI_SHOW_Effect";  
	   //start btn click
	 public const string START_GAME="START_GAME";
	 public const string SHOW_MAIN_PANNEL="SHOW_MAIN_PANNEL";
	 public const string CLEAR_GAME="CLEAR_GAME";	
	 public const string SHOW_LEVEL_PANNEL="SHOW_LEVEL_PANNEL";
	 public const string HIDE_LOAD_PANNEL="HIDE_LOAD_PANNEL";	
	 public const string START_UI="START_UI";
	 public const string LOAD_DATA="LOAD_DATA";
	 public const string SHOW_LOAD="SHOW_LOAD";
	 public const string CLEAR_LOAD="CLEAR_LOAD";
	 public const string SHOW_LEVEL_BTN="SHOW_LEVEL_BTN";
	 public const string HIDE_LEVEL_BTN="HIDE_LEVEL_BTN";
	 public const string GAME_INIT_OK="GAME_INIT_OK";
	 public const string LOADCONFIGDATA="LOADCONFIGDATA";
}
