/*
 * Mirrors HitCapture: the ram rests at maxX, hits leftward to minX and returns right, reusing the
 * base phase loop, timer and rider carrying. initParams runs the base setup and then replaces both
 * end points without the child-scale offset. onHit and onBack here still compute the step while
 * time is stopped, and only skip writing the position when frozen. checkCrush mirrors the side
 * tests, takes the ram's depth from the child sprite's texture height, and sends negative crush
 * speeds so the push goes left.
 */
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 与伸缩棒反向
/// </summary>
public class HitCaptureRight : HitCapture
{
    public HitCaptureRight()
        : base()
    {
    }
    public override void initParams(ItemData idata)
    {
        base.initParams(idata);
        // base.initParams already placed the ram at its own start. The ends are replaced here, and
        // the position is set again to maxX.
        startXPosition = maxX;
        endXPosition = minX;

        Vector3 v = transform.position;
        v.x = startXPosition;
        transform.position = v;
    }
    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(-7.639984f, 4, 0);
        freezeMov.transform.localScale = new Vector3(6.5f, 3.45f, 0);
        freezeMov.SetActive(false);
    }

    protected override void resetViewSize()
    {
        // Pivot at (0, 1), the mirror of the base (1, 1).
        _pivot = new Vector2(0, 1f);
    }
    
    protected override void onHit()
    {
        Vector3 v = transform.position;
        // Moves left until x is at or below minX, then snaps to it and switches to BACK.
        if (transform.position.x > endXPosition)
        {
            v.x -= hitSpeed * Time.deltaTime * GameConfig.gamespeed;
        }
        else
        {
            showType = WOOD_TYPE_BACK;
            v.x = endXPosition;
        }

        // A frozen ram keeps its position, but the phase switch above still takes effect.
        // GameConfig.isStopTime is not checked here.
        if (!isFreeze)
        {
            transform.position = v;
        }
        doCheck();
    }
    /// <summary>
    /// 返回
    /// </summary>
    protected override void onBack()
    {
        Vector3 v = transform.position;
        if (transform.position.x < startXPosition)
        {
            // Moves right until x reaches maxX, then restarts the rest timer there.
            v.x += backSpeed * Time.deltaTime * GameConfig.gamespeed;
        }
        else
        {
            countTime = Time.time;
            showType = WOOD_TYPE_REST;
            v.x = startXPosition;
        }
        if (!isFreeze)
        {
            transform.position = v;
        }
        doCheck();
    }


    protected override void checkToFall()
    {
        // A rider more than 20 units left of the ram's x is released with onMove(0, PI/2, false).
        float d = transform.position.x;
        if (_charactor)
        {
            if (_charactor.transform.position.x < d - 20)
            {
                EggController pe = _charactor.GetComponent("EggController") as EggController;
                pe.onMove(0, Mathf.PI / 2, false);
            }
        }
    }

    protected override void checkCrush()
    {
        if (!isOnCheck())
        {
            return;
        }

        GameObject _pl = GameObject.Find("player(Clone)");
        if (_pl)
        {
            SpriteRenderer sr = transform.GetChild(0).GetComponent("SpriteRenderer") as SpriteRenderer;
            // The texture's pixel height sets the bottom of the overlap band. The midpoint test
            // further down still uses woodHeight.
            int texHeight = sr.sprite.texture.height;
            float eggHeight = 20;
            float eggWidth = 50;

            Vector3 v = _pl.transform.position;
            float wdx = transform.position.x;
            float woodTopY = transform.position.y;
            float woodBottomY = transform.position.y - texHeight;
            float evy = v.y - eggHeight / 2;

            if (evy <= woodTopY && evy + eggHeight >= woodBottomY)
            {
                //判断人物坐标
                //如果人物已经偏过了木桩为说明是已经崩到了，就不需要继续鉴定是否碰撞了
                if (v.x > wdx-eggWidth/2)
                {
                    EggController pc = _pl.GetComponent("EggController") as EggController;
                    // A player between wdx - 25 and wdx is set to wdx - 25 and hit at angle PI.
                    // Its crush speed is -(hitSpeed + 300), for example -900 with the default, or
                    // -300 outside a hit.
                    if (v.x < wdx)
                    {
                        v.x = wdx - eggWidth / 2;
                        _pl.transform.position = v;
                        pc.hitEgg(Mathf.PI);
                        if (showType == WOOD_TYPE_HIT)
                        {
                            pc.onCrush(-hitSpeed - 300);
                        }
                        else
                        {
                            pc.onCrush(-300);
                        }
                    }
                    else
                    {
                        // A player at or right of wdx is pushed under or stands on the ram, using
                        // the same midpoint rule as the base.
                        if (v.y - pc.moveYY < woodBottomY + woodHeight / 2)
                        {
                            pushEggDown();
                        }
                        else
                        {
                            standOnWood();
                        }
                    }
                }
            }
        }
    }
}
