/*
 * Flies a projectile along a parabola: initParams launches it near the item position, aims it 300
 * units sideways per scxx and sets launch speeds. Each unfrozen GAME_PLAY Update steps position by
 * time, turns it along its path, removes it past x 0 or 600, and on touching the player calls
 * onArrow and removes it. It skips base.initParams and base.Update, so platform bounds, view and
 * clearing do not apply.
 */
using UnityEngine;

public class FloorArrow : BaseCapture
{
   

    GameObject playerInstance;
    protected Vector3 startPoint;
    protected Vector3 targetPoint;
    protected float curTime;
    protected float flyTime;
    protected float xSpeed;
    protected float ySpeed;
    protected float g = -1f;
    protected float maxSpeed = 20f;
    float num_dy;

    private int scxx = 1;
    public FloorArrow()
    {
    }

    public override void initParams(ItemData idata)
    {
        

        scxx = idata.scxx;

        this.transform.position = new Vector3(idata.x-(idata.scxx*60), -idata.y+23, 0f);
        startPoint = this.transform.position;
        
        targetPoint = new Vector3(this.transform.position.x - 300*scxx, this.transform.position.y, this.transform.position.z);
        // With the target at start height, ySpeed is -g * flyTime / 2 = 8.5, so y(t) = 8.5t -
        // 0.5t² peaks near 36 at t 8.5 and returns at t 17; xSpeed for scxx 1 is about -17.6 per
        // tick.
        flyTime = 17;//类终点y - 人物起始y - g/2 * t^2 = 人物起始y - 末速度y * t
       
        //x方向匀速运动
        xSpeed = (targetPoint.x - startPoint.x) / flyTime;
        //y方向匀变速直线运动
        ySpeed = (targetPoint.y - startPoint.y - g * flyTime * (flyTime / 2f)) / flyTime;
        //初始飞镖旋转角度
        flyRotation(curTime + 0.5f);
        //找到人物
        playerInstance = GameObject.Find("player(Clone)");
        // Launch uses a wider 50 by 35 hit box; flight narrows it to 20 by 35.
        checkCrush(50, 35);
        initFreezeMov();
    }

    protected override void initFreezeMov()
    {
        GameObject objc = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(objc) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(-2.4f, 5, 0);
        freezeMov.transform.localScale = new Vector3(0.9f, 0.8f, 0);
        freezeMov.transform.localEulerAngles = new Vector3(0, 0, 0);
        freezeMov.SetActive(false);
        SpriteRenderer sptr = freezeMov.GetComponent("SpriteRenderer") as SpriteRenderer;
        sptr.sortingOrder = 0;
    }

    void Start()
    {
    }

    public override void Update()
    {
        if(GameConfig.gameStatu!=GameStatuEnum.GAME_PLAY)
        {
            return;
        }
        if(isFreeze)
        {
            return;
        }
        flying();
    }

    protected void flying()
    {
        flyPosition();
        flyRotation(curTime);

        flyCheck();
        checkCrush(20, 35);
    }

    void flyPosition()
    {
        //下一帧位移
        float nextX = startPoint.x + curTime * xSpeed;
        // Time advances half a unit per frame times gamespeed rather than by Time.deltaTime, so
        // flight speed follows frame rate.
        float nextY = startPoint.y + curTime * ySpeed + g * curTime * curTime / 2f+num_dy;
        //计算得出的坐标        
        this.transform.position = new Vector3(nextX, nextY, 0);
        //多加0.5个单位时间，让抛物线方向重复移动0.5个单位时间的位移。纠正上面计算的单位时间的误差
        curTime += 0.5f*GameConfig.gamespeed;
    }

    void flyRotation(float nxtTime)
    {
        float nextY = startPoint.y + nxtTime * ySpeed + g * nxtTime * nxtTime / 2f+ num_dy;
        float nextX = startPoint.x + nxtTime * xSpeed;

        //计算飞镖下一帧的旋转角度
        float yxc = nextY - this.transform.position.y;
        float xxc = nextX - this.transform.position.x;
        float agl = Mathf.Atan2(yxc, xxc);
        // With a the angle to the next point, atan2(-sin a, cos a) is -a, so nextAngle is 180 plus
        // a in degrees and maxSpeed cancels.
        float nextAngle = 180 - Mathf.Atan2(-Mathf.Sin(agl) * maxSpeed, Mathf.Cos(agl) * maxSpeed) * 180f / Mathf.PI;
        //设置旋转        
        this.transform.localEulerAngles = new Vector3(0, 0, nextAngle);
    }

    void flyCheck()
    {
        //超出屏幕则删除
        if (this.transform.position.x < 0 || this.transform.position.x > 600)
        {
            despose();
        }
    }
    void checkCrush(float disx,float disy)
    {
        //检测和人物碰撞
        if (this.transform && playerInstance)
        {

            float xxc = playerInstance.transform.position.x - this.transform.position.x;
            float yxc = playerInstance.transform.position.y - this.transform.position.y;

            if (Mathf.Abs(xxc)<disx&& Mathf.Abs(yxc)<disy)
            {

                EggController eggClass = playerInstance.GetComponent("EggController") as EggController;
                float nxtxSpeed = xSpeed * 50;
                float nxtySpeed = (ySpeed )*50;
                eggClass.onArrow(nxtxSpeed, nxtySpeed);
                despose();

            }
        }
    }
    void despose()
    {
        playerInstance = null;
        Object.Destroy(this.gameObject);
    }


    /// <summary>
    /// Empty because viewPosition is never maintained here, so onfreeze must not move the transform
    /// to it.
    /// </summary>
    protected override void updateView()
    {
    }


}
