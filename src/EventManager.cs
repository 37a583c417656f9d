/*
 * A global mailbox keyed by event type: senders post an Eventt, and components poll for it in
 * Update, taking it out as they read it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager  {
	//dispacher for Game
	
	private static EventManager _instance=new EventManager();
	private Dictionary<string,Eventt> messages=new Dictionary<string, Eventt> ();
	private EventManager(){}
	
	public static EventManager instance{
		get{
			return _instance;
		}
	}
	public void sendMessage(Eventt evt){
		// Holds one event per type, so a second send before anyone reads replaces the first.
		messages[evt.type]=evt;
	}
	public Eventt getMessage(string ty){
		if (messages.ContainsKey(ty)) {
			Eventt ee=messages[ty];
			// Because the event is removed here, only the first poller of a type sees each event.
			messages.Remove(ty);
			return ee;
			
		}
		return null;
	}
}
public class Eventt{
	private string _type=string.Empty;
	public Eventt(string ty){
		_type=ty;
	}
	public string type {
		get {
			return _type;		
		}
	}
}

public class LoadLevelDataEvent:Eventt{
	
	public int levelIndex=0;
	public int worldIndex=0;
	public LoadLevelDataEvent(string ty):base(ty){
		
	}
}

public class MessageEventParam:Eventt{
	public const string MESSAGE_SHOW="MESSAGE_SHOW";
	public const string MESSAGE_HIDE="MESSAGE_HIDE";
	public string msg;
	public MessageEventParam(string etype,string msgShow):base(etype){
		msg=msgShow;
	}
}
