/*
 * Creates a capture platform under the player's feet and stands the player on it. startBuffer
 * places this object at x 300 and at the player's height minus bottomY. doAdd then builds an XML
 * item for that spot and adds it to a capture container. It has no timer and ends through the base
 * checks or onClear.
 */
using UnityEngine;
using System.Xml;

public class FirstFloor: Bufferbase {

	public override void startBuffer()
	{
		bufferType=BufferManager.BUFFER_TYPE.FirstFloor;
		base.startBuffer();
		GameObject obj=getPlayer();
		if(obj!=null){
			EggController egg=obj.GetComponent("EggController") as EggController;
			this.transform 	.position=new Vector3(300,obj.transform.position.y-egg.bottomY,0);
		}
		
		doAdd();
		SoundEffctManager.instance.playEffectSound(23);
	}
	
	public void onAdd(){
		
	}

	public void doAdd(){
		GameObject player=getPlayer();
		
		if(player==null){
			return;
		}
		Vector3 playVC=player.transform.position;
		
		// Rows are 400 units tall, so y 1250 gives index 3.
		int playerStaIndex=Mathf.FloorToInt(playVC.y/400);

		StuffContainer captureCon=GameObject.Find("2stuff").GetComponent("StuffContainer") as StuffContainer;
		for(int i=0;i<captureCon.containers.Count;i++){
			GameObject item=captureCon.containers[i] as GameObject;
			CaptureCo co=item.GetComponent("CaptureCo") as CaptureCo;
			// Falls back to the last container when none shows the player's row, so the loop
			// always adds one platform.
			if(co.showIndex==playerStaIndex || i==captureCon.containers.Count-1){
				
				XmlDocument doc=new XmlDocument();
				
				XmlElement node=doc.CreateElement("item");
				node.SetAttribute("mainType","DATA_TYPE_CAPTURE");
				node.SetAttribute("subType","Capture0_0");
				node.SetAttribute("x",this.transform.position.x.ToString());
				node.SetAttribute("y",(-this.transform.position.y).ToString());
				ItemData itemda=new ItemData(node);
				
				GameObject capobj=co.addObj(itemda);
				
				EggController egg2=player.GetComponent("EggController") as EggController;

				// The player is put on the newly added capture object.
				egg2.standOnCapture (capobj.transform, 0);
				
				break;
			}
		}
	}
	
	public void onClear(){
		clear();
	}
}
