/*
 * A coin that moves like a platform until the player, or '1Rockie(Clone)' when no player is found,
 * comes within 37 units (65 for Rockie). It is then collected: gold rises by one, 'downContainer'
 * gets showGold, sound 5 plays, a gold effect appears for a non-Rockie user, and the coin is
 * destroyed. onFly homes the coin toward the user while isHit is set.
 */
using UnityEngine;


public class GoldCapture : BaseCapture
{
    bool isHit;
    private Vector3 targetPosition;
  

    float disNum = 37;
    float speed = 50;
    float addSpeed =400;
    public GoldCapture()
    {


    }

    void Start()
    {
      
    }

    protected GameObject getUser()
    {
        GameObject user = PlayerUtil.getPlayerGmaeObject();
        if( user==null)
        {
            user = GameObject.Find("1Rockie(Clone)");
        }
        return user;
        
    }

    /// <summary>
    /// No overlay is created and onfreeze is empty, so a coin shows no freeze graphics.
    /// </summary>
    protected override void initFreezeMov()
    {
    }

    protected override void initmmxxyy(ItemData idata)
    {
        base.initmmxxyy(idata);
        // Both x bounds shift 50 right of the clamped base range, e.g. 25..475 becomes 75..525.
        minX += 50;
        maxX += 50;
    }
   public override void Update()
    {
        if(isHit)
        {

            onFly();
        }
        else
        {
            // A freeze stops base movement, but the collection check still runs while isAlive and
            // in view.
            base.Update();
            if (isAlive && isInScence)
            {
              
               
                checkCrush();
            }
        }
      
       
    }

    //gold 和攻击物碰撞
    private void checkCrush()
    {


        GameObject user = this.getUser();
        if (user == null)
        {
            return;
        }
        float dis = Vector3.Distance(user.transform.position, this.transform.position);
        disNum = user.name== "1Rockie(Clone)" ?65:37;
        if (dis < disNum)
        {
            targetPosition = user.transform.position;
            isHit = true;
            onGetGold();
        }
    }
    private void onFly()
    {
        GameObject user = this.getUser();
        if (user != null)
        {
            targetPosition = user.transform.position;
        }
        float dis = Vector3.Distance(targetPosition, this.transform.position);
        if (user != null)
        {
            
            // Collected within one frame's step or 2 units; with no user it keeps flying to the
            // last target without collecting.
            if (dis < speed * Time.deltaTime || dis <2 )
            {
                onGetGold();
                return;
            }
        }
        

        

        float agl = Mathf.Atan2(targetPosition.y - this.transform.position.y, targetPosition.x - this.transform.position.x);
        Vector3 nextPs = this.transform.position;
        nextPs.x += speed * Mathf.Cos(agl) * Time.deltaTime;
        nextPs.y += speed * Mathf.Sin(agl) * Time.deltaTime;
        this.transform.position = nextPs;
        // Speed starts at 50 and grows 400 per second while under 600, about 450 after one second.
        if(speed<600)
        {
           speed+= addSpeed*Time.deltaTime;
           
        }
    }
    //播放音效，增加金币
    private void onGetGold()
    {
        GameObject user = this.getUser();
        if (user == null)
        {
            return;
        }

        PlayerPerfsData.addGold(1);
        GameObject gmContainer = GameObject.Find("downContainer");
        gmContainer.BroadcastMessage("showGold");
        SoundEffctManager.instance.playEffectSound(5);
        if ( user != null&&user.name!="1Rockie(Clone)")
        {
            EggController eggClass = user.GetComponent("EggController") as EggController;
            eggClass.createEffect(0, 0, 0, this.transform.position.x, this.transform.position.y, EffectManager.EFFECT_TYPE.Gold);
        }
        Object.Destroy(this.gameObject);
    }

    protected override void onfreeze()
    {
        
    }
}
