/*
 * Drives the three star children of a level-stars prefab. initStars caches and hides them, and it
 * must run before the other calls, which index starArr directly. showStars shows all three at once
 * and grays the unearned ones. showStarMovie instead reveals them one by one, advancing on each
 * onStarMovieEnd call. After the third it either notifies an ancestor or clears the progress
 * flags.
 */
using System.Collections;
using UnityEngine;

public class LevelStars : MonoBehaviour
{
    private int showIndex;
    private int earnedStars;
    private ArrayList starArr = new ArrayList();

    public LevelStars() : base()
    {
    }

    public void showStars(int idx)
    {
        this.showStar(0, idx > 0 && idx != PlayerPerfsData.LEVEL_LOCKED);
        this.showStar(1, idx > 1 && idx != PlayerPerfsData.LEVEL_LOCKED);
        this.showStar(2, idx > 2 && idx != PlayerPerfsData.LEVEL_LOCKED);
    }

    public void initStars()
    {
        // Guard so a second call does not append the three stars again.
        if (this.starArr.Count > 0)
        {
            return;
        }

        this.starArr.Add(base.transform.FindChild("star1").gameObject);
        this.starArr.Add(base.transform.FindChild("star2").gameObject);
        this.starArr.Add(base.transform.FindChild("star3").gameObject);
        (this.starArr[0] as GameObject).SetActive(false);
        (this.starArr[1] as GameObject).SetActive(false);
        (this.starArr[2] as GameObject).SetActive(false);
    }

    private void showStar(int starIndex, bool isShow)
    {
        // Every star is made visible; only the gray color separates unearned stars from earned
        // ones.
        GameObject starObj = this.starArr[starIndex] as GameObject;
        starObj.SetActive(true);
        if (!isShow)
        {
            SpriteRenderer siren = ((SpriteRenderer)starObj.GetComponent("SpriteRenderer"));
            siren.material.color = Color.gray;
        }
    }

    public void showStarMovie(int idx, int strn)
    {
        this.earnedStars = strn;
        this.showIndex = idx;
        this.resetStar();
    }

    private void resetStar()
    {
        for (int i = 0; i < this.starArr.Count; i++)
        {
            GameObject starObj = this.starArr[i] as GameObject;
            // Read before SetActive, so it reflects the state left by the previous pass. Stars
            // handled here restart at zero scale with their Animator enabled.
            bool wasHidden = !starObj.activeSelf;
            starObj.SetActive(i <= this.showIndex);
            if (wasHidden)
            {
                starObj.transform.localScale = new Vector3(0f, 0f, 1f);
                ((Animator)starObj.GetComponent("Animator")).enabled = true;
                // Example: with 2 earned stars, indexes 0 and 1 play sound 39 and index 2 is
                // grayed.
                if (i + 1 > this.earnedStars)
                {
                    SpriteRenderer siren = ((SpriteRenderer)starObj.GetComponent("SpriteRenderer"));
                    siren.material.color = Color.gray;
                }
                else
                {
                    SoundEffctManager.instance.playEffectSound2(39);
                }
            }
        }
    }

    public void onStarMovieEnd()
    {
        this.showIndex++;
        if (this.showIndex <= 2)
        {
            this.resetStar();
        }
        else
        {
            // Level 41 ends the sequence by clearing the progress, unlock and star-update flags
            // instead of broadcasting.
            if (ScenceData.instance.currentLevelIndex == 41)
            {
                GameConfig.isProgress = false;
                GameConfig.showUnlock = -1;
                GameConfig.showUpdateStars = -1;
                return;
            }

            base.transform.parent.parent.parent.BroadcastMessage("showLittleStar");
        }
    }
}
