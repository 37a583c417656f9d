using UnityEngine;

public class WindowGuide : WindowBase {

	public static WindowGuide instance;
	private GameObject guide;

	void Start () {
		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// Records the guide step as seen, then replaces any guide already shown with a fresh one.
	/// </summary>
	public void showGuid(int idx, int ty)
	{
		PlayerPerfsData.setNewHandType (idx);
		clearGuide ();
		GameObject pre = PreData.instance.getPreByName ("ui/guide/guide1");
		guide = Object.Instantiate (pre) as GameObject;
		guide.transform.parent = this.transform;
		Guide1 gg = guide.GetComponent ("Guide1") as Guide1;
		gg.showFix (idx, ty);
	}

	public void pauseShow()
	{
		showGuid (1, 1);
	}

	/// <summary>
	/// Levels 1 to 4 each show their guide and return true; any other level returns false and does
	/// what closing a type 0 guide does: the shop opens while skills are unlocked, else the Ready
	/// countdown starts.
	/// </summary>
	public bool checkGuide()
	{
		bool gg = false;
		switch (ScenceData.instance.currentLevelIndex) {
		case 1:
			showGuid(1 , 0);
			gg = true;
			break;
		case 2:
			showGuid(2 , 0);
			gg = true;
			break;
		case 3:
			showGuid(3 , 0);
			gg = true;
			break;
		case 4:
			// On level 4, while the skill is locked, the player gets one item 0 and it is
			// equipped, so the guide has something to point at.
			if(PlayerPerfsData.getSkillLock())
			{
				PlayerPerfsData.setItemNum(0, 1);
				PlayerPerfsData.setCurrentItem(0);
			}
			showGuid(4 , 0);
			gg = true;
			break;
		default:
			if(!PlayerPerfsData.getSkillLock())
			{
				Transform fb = TransformUtil.getChildByName(this.transform.parent, "windowShop");
				(fb.gameObject.GetComponent("WindowShop") as WindowShop).open();
			}
			else
			{
				WindowCount.instance.showCount(true);
			}
			break;
		}
		return gg;
	}

	public void clearGuide()
	{
		if (guide != null) {
			Object.Destroy (guide);
			guide = null;
		}
	}
}
