using UnityEngine;

/// <summary>
/// Container of one 400-unit band of a level (one LevelDataClip). Standable captures go under its
/// child "floor", where EggController looks for floors to land on; arrows, coins, capsules, monsters
/// and frogs of their own go under "other", so the egg never lands on them. An item's itemSub object
/// goes with its platform (addItem).
/// </summary>
public class CaptureCo : MonoBehaviour {
	/// <summary>
	/// Band index of the clip, floor(world y / 400); StuffContainer drops the container once the band
	/// falls below the camera.
	/// </summary>
	public int showIndex;

	/// <summary>
	/// Builds every item of the clip and returns the platform the player starts on: the clip's
	/// Capture0_0, else its lowest standable capture, else null.
	/// </summary>
	public GameObject addStuff(LevelDataClip clip){
		showIndex = clip.indx;
		GameObject startObj = null;
		foreach(ItemData idata in clip.items){
			GameObject obj = addObj(idata);
			if(obj == null || obj.transform.parent != getGroup("floor")){
				continue;
			}
			if(startObj != null && startObj.name == "Capture0_0(Clone)"){
				continue;
			}
			if(startObj == null || obj.name == "Capture0_0(Clone)" || obj.transform.position.y < startObj.transform.position.y){
				startObj = obj;
			}
		}
		return startObj;
	}

	/// <summary>
	/// Instantiates the prefab named by subType into this band and places it from the item data.
	/// Also the receiver of MovieMonster's "addObj" (SendMessageUpwards), which fires its arrow.
	/// </summary>
	public GameObject addObj(ItemData idata){
		GameObject pre = FloorData.instance.getObjByname(idata.subType);
		if(pre == null){
			print("no capture prefab " + idata.subType);
			return null;
		}
		GameObject obj = Instantiate(pre) as GameObject;
		BaseCapture bcs = obj.GetComponent("BaseCapture") as BaseCapture;
		obj.transform.parent = getGroup(isStandable(bcs) ? "floor" : "other");
		bcs.initParams(idata);
		if(!string.IsNullOrEmpty(idata.itemSub)){
			addItem(obj, idata);
		}
		return obj;
	}

	/// <summary>
	/// A monster rides on the platform at its prefab's local offset (its initParams does nothing), and
	/// a frog sits on it, placed from the platform's data (MovieFrog measures from the platform). Coins
	/// and capsules travel the platform's path on their own from its middle, as their classes shift
	/// its range 50 to the right: they get its data with x + 50 and go under "other", where
	/// StuffContainer.checkUpdateShow shows them once they come into view (a coin out of view is not
	/// collected).
	/// </summary>
	private void addItem(GameObject platform, ItemData idata){
		GameObject pre = FloorData.instance.getObjByname(idata.itemSub);
		if(pre == null){
			print("no item prefab " + idata.itemSub);
			return;
		}
		GameObject item = Instantiate(pre) as GameObject;
		item.transform.parent = platform.transform;
		item.transform.localPosition = pre.transform.localPosition;
		BaseCapture bcs = item.GetComponent("BaseCapture") as BaseCapture;
		if(bcs is GoldCapture || bcs is ItemCapture || bcs is ToolCapture){
			idata = idata.clone();
			idata.x += 50;
			item.transform.parent = getGroup("other");
		}
		if(bcs != null){
			bcs.initParams(idata);
		}
	}

	/// <summary>
	/// The egg lands on every direct child of "floor" within its width, so only platforms go there.
	/// </summary>
	private static bool isStandable(BaseCapture bcs){
		return !(bcs is FloorArrow || bcs is GoldCapture || bcs is ItemCapture || bcs is ToolCapture || bcs is MonsterCpture || bcs is FrogCapture);
	}

	private Transform getGroup(string nm){
		Transform group = this.transform.Find(nm);
		if(group == null){
			GameObject go = new GameObject(nm);
			group = go.transform;
			group.parent = this.transform;
			group.localPosition = Vector3.zero;
			group.localScale = new Vector3(1, 1, 1);
		}
		return group;
	}
}
