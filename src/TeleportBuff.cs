using UnityEngine;

/// <summary>
/// Teleport: the clip of the child (movieTeleport) moves the egg up onto the next floor already
/// built above it (onHide), then ends the buffer (onClear).
/// </summary>
public class TeleportBuff : Bufferbase {

	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.Teleport;
		base.startBuffer();
		GameObject obj=getPlayer();
		if(obj!=null){
			this.transform.position=obj.transform.position;
		}
		SoundEffctManager.instance.playEffectSound(24);
	}

	public void onHide(){
		GameObject player=getPlayer();
		if(player==null){
			return;
		}
		EggController egg=player.GetComponent("EggController") as EggController;
		// Above the floor the egg stands on, or above its feet in the air.
		float yy=player.transform.position.y-egg.bottomY;
		if(egg.getStand()!=null){
			yy=egg.getStand().transform.position.y;
		}
		// The lowest floor above, among the floors the egg lands on (EggController.findDownCaptures).
		Transform target=null;
		foreach(Transform tf in egg.captureContainer.transform){
			foreach(Transform ontf in tf.Find("floor")){
				BaseCapture bcs=ontf.GetComponent("BaseCapture") as BaseCapture;
				if(bcs.isAlive && ontf.position.y>yy && (target==null || ontf.position.y<target.position.y)){
					target=ontf;
				}
			}
		}
		if(target==null){
			return;
		}
		// The egg keeps its x when it stands, so it is put over the middle of the floor first.
		BaseCapture stand=target.GetComponent("BaseCapture") as BaseCapture;
		player.transform.position=new Vector3(target.position.x+stand.ww/2,target.position.y+egg.bottomY,0);
		egg.standOnCapture(target,0);
		this.transform.position=player.transform.position;
	}

	public void onClear(){
		clear();
	}
}
