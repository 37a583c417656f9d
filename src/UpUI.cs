using UnityEngine;

/// <summary>
/// Top bar of the game panel ("upUI"): the diamonds ("txtDiamon"). Receiver of "refreshUI", sent
/// after the diamonds change (a paid pack, an item bought with diamonds, the Tapjoy balance).
/// </summary>
public class UpUI : MonoBehaviour {

	void Start(){
		refreshUI();
	}

	public void refreshUI(){
		TextLable txt = TransformUtil.getChildByName(this.transform, "txtDiamon").GetComponent("TextLable") as TextLable;
		txt.initParam(TextLable.WORDTYPE.DIAMON, 16, 0.8f, 50, true);
		txt.text = PlayerPerfsData.getDiamon().ToString();
	}
}
