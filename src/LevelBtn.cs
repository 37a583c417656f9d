/*
 * Level-select button that reads the saved star count for its level and reshapes its own transform
 * and label to match. It forwards clicks only once the level is playable. initBtn and setLevels
 * both rebuild the display through initParams. A star count spawns a LevelStars prefab to draw the
 * stars.
 */
using System;
using UnityEngine;

public class LevelBtn : BtnBase
{
    public int worldIndex;
    protected int levelIndex;
    protected GameObject starsContainer;
    public LevelBtn() : base()
    {
    }

    public override void initBtn(GameObject gm, string fn, string msg)
    {
        base.initBtn(gm, fn, msg);
        this.initParams();
    }

    private void initParams()
    {
        // The previous stars prefab is destroyed first, so repeated initBtn or setLevels calls do
        // not stack several star rows.
        if (this.starsContainer != null)
        {
            UnityEngine.Object.Destroy(this.starsContainer);
            this.starsContainer = null;
        }

        // Saved data is read from slot levelIndex - 1, not levelIndex.
        int starNum = PlayerPerfsData.getLevelStars(this.levelIndex - 1);
        // A locked result is drawn as an open button.
        if (starNum == PlayerPerfsData.LEVEL_LOCKED)
        {
            starNum = PlayerPerfsData.LEVEL_OPEN;
        }

        GameObject labelObj = this.transform.GetChild(0).FindChild("Label").gameObject;
        switch (starNum)
        {
            case PlayerPerfsData.LEVEL_LOCKED:
                this.ty = TextureEnum.IMGLink.levelBtn;
                labelObj.SetActive(false);
                break;
            case PlayerPerfsData.LEVEL_OPEN:
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - 10f, this.transform.localPosition.z);
                this.ty = TextureEnum.IMGLink.levelBtn3;
                labelObj.transform.localPosition = new Vector3(labelObj.transform.localPosition.x, 5f, -5f);
                break;
            default:
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - 10f, this.transform.localPosition.z);
                labelObj.transform.localPosition = new Vector3(labelObj.transform.localPosition.x, 5f, -5f);
                this.ty = TextureEnum.IMGLink.levelBtn2;
                // Any other value is treated as a star count. The prefab goes under the Animation
                // child, is reset to the local origin and unit scale, and takes this button's
                // layer.
                GameObject pre = ((GameObject)Resources.Load("pre/levelStars"));
                this.starsContainer = ((GameObject)UnityEngine.Object.Instantiate(pre));
                this.starsContainer.transform.parent = this.transform.FindChild("Animation");
                this.starsContainer.transform.localPosition = Vector3.zero;
                this.starsContainer.transform.localScale = new Vector3(1f, 1f, 1f);
                this.starsContainer.layer = this.gameObject.layer;
                LevelStars sta = ((LevelStars)this.starsContainer.GetComponent("LevelStars"));
                sta.showStars(starNum);
                break;
        }
    }

    public void setLevels()
    {
        this.initParams();
        base.Start();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void onClick()
    {
        // Reads the same slot as initParams. Both -1 and locked block the click, so only other
        // values reach the receiver.
        int starNum = PlayerPerfsData.getLevelStars(this.levelIndex - 1);
        if (starNum == -1 || starNum == PlayerPerfsData.LEVEL_LOCKED)
        {
            print("star not ope");
            return;
        }

        base.onClick();
    }
}
