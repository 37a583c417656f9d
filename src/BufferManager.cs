/*
 * Keeps the running buffs as child objects. addBuffer picks a prefab by the enum value,
 * instantiates it, starts it and refreshes the skill button, while removeBuffer and clearBuffer
 * stop and destroy buffs. Lookups scan the list by each buff's own bufferType, so one buff of a
 * type runs at a time. Buffs reach this object through the static manager field to remove
 * themselves.
 */
using UnityEngine;
using System.Collections;

public class BufferManager : MonoBehaviour {

	public GameObject[] bufferPreArr;

	public bool isActive;

	protected ArrayList bufferArr=new ArrayList();

	/// <summary>
	/// Values run 0 to 9 in order and index bufferPreArr directly, so prefab slots must follow this
	/// order.
	/// </summary>
	public enum BUFFER_TYPE:int{Rokice=0,Invincible,SpringShoes,StopTime,SlowTime,Teleport,SuperJump,FirstFloor,ThireJump,Deviel,Null=10}

	public static BufferManager manager;



	/// <summary>
	/// Only the first instance to start becomes the shared manager; later ones leave it unchanged.
	/// </summary>
	void Start () {
		if(manager!=null){
			return;
		}
		manager=this;
	}
	
	void Update () {
	
	}

	public bool addBuffer(BUFFER_TYPE bfType){

		// A repeat of a running type adds nothing and returns false; for Deviel it restarts that
		// buff's timer instead.
		if(getBuffer(bfType)!=null){
			if(bfType==BufferManager.BUFFER_TYPE.Deviel){
				(getBuffer(bfType).GetComponent("Deviel") as Deviel).reset();
			}

			return false;
		}

		int num=(int)bfType;

		GameObject pre=bufferPreArr[num];
		if(pre!=null){
			GameObject obj=Instantiate(pre) as GameObject;
			obj.transform.localPosition=new Vector3(0,0,0);
			obj.transform.localScale=new Vector3(1,1,1);
			obj.transform.parent=transform;
			bufferArr.Add(obj);
			Bufferbase buff=obj.GetComponent("Bufferbase") as Bufferbase;
			buff.startBuffer();

			GameObject skillBuuton= GameObject.Find("btnSkill");
			if(skillBuuton){
				ButtonSkill skill=skillBuuton.GetComponent("ButtonSkill") as ButtonSkill;
				skill.refreshUI();
			}
			return true;

		}
		return false;
	}

	public GameObject getBuffer(BUFFER_TYPE bfType){

		foreach(GameObject obj in bufferArr){
			Bufferbase buff=obj.GetComponent("Bufferbase") as Bufferbase;
			if(buff.bufferType==bfType){
				return obj;
			}
		}
		return null;
	}

	public void removeBuffer(BUFFER_TYPE bfType){
		foreach(GameObject obj in bufferArr){
			Bufferbase buff=obj.GetComponent("Bufferbase") as Bufferbase;
			if(buff.bufferType==bfType){
				// Returning right after Remove keeps the foreach from stepping on the changed
				// list.
				bufferArr.Remove(obj);
				clearBuffer(obj);
				return;
			}
		}
	}

	public void clearBuffer(){

		this.isActive=false;
		// i drops and rises on each pass, so it stays 0 and every pass removes the first entry
		// until the list is empty.
		for(int i=0;i<bufferArr.Count;i--,i++){
			GameObject obj=bufferArr[i] as GameObject;	
			bufferArr.Remove(obj);
			clearBuffer(obj);

		}
	}

	private void clearBuffer(GameObject buff){
		Bufferbase buffbase=buff.GetComponent("Bufferbase") as Bufferbase;

		buffbase.stopBuffer();
		Destroy(buff);
	}

}
