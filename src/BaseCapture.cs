/*
 * Drives a platform the character can stand on: initParams places it from ItemData, sets its
 * movement bounds, loads its sprite and a hidden freeze overlay, then checks whether the camera
 * already shows it. Each Update moves a logical viewPosition along a bouncing line or a circle,
 * copies it to the transform only once the platform is in view, drags any attached character along
 * by stored offsets, and destroys the platform once it sinks near the bottom of the view.
 * addCharactor and removeCharactor attach and release the character, freeze and unfreeze stop
 * movement and toggle the overlay, and subclasses override the virtual steps.
 */
using UnityEngine;


public class BaseCapture : MonoBehaviour
{

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    /// <summary>
    /// Both speeds are ItemData values times 60, applied per second through Time.deltaTime and
    /// GameConfig.gamespeed; in circle mode moveSpeedY is in degrees.
    /// </summary>
    public float moveSpeed;
    public float moveSpeedY;
    public int moveTyp;
    public float directionX = 1;
    public float directionY = -1;
    public float ww;
    public float hh;

    public bool isAlive = true;
    public bool isEnd = false;

    //坐标锁定
    protected GameObject _charactor;
    /// <summary>
    /// Offsets of the attached character from viewPosition that resetCharactor reapplies: dxx comes
    /// from countDxx, dyy from addCharactor.
    /// </summary>
    protected float dxx;
    protected float dyy;

    /// <summary>
    /// centerPoint sits radiu above the item position and agl starts at -90 degrees, so circleMove
    /// begins on the item: item (100, 200) with radius 50 gives centre (100, -150) and a first
    /// point of (100, -200).
    /// </summary>
    protected float radiu = 100;
    private Vector3 centerPoint;
    private float agl = (-90) * Mathf.PI / 180;


    public bool isInScence = true;
    private AudioSource soundSource;

    protected Vector3 viewPosition;
    protected Vector2 _pivot = new Vector2(0, 1);
    protected Animator animation1;
    protected Animator animation2;
    protected string animationPath = string.Empty;
    protected float currentAnimationSpeed1 = 1;
    protected float currentAnimationSpeed2 = 1;

    public bool isFreeze;
    protected GameObject freezeMov;

    private int checkIndex = 0;
	
    private void Start()
    {
       
    }

    protected virtual void initFreezeMov()
    {
        GameObject objc = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(objc) as GameObject;
        freezeMov.transform.parent = this.transform;
        resizeFreezeMov();
        freezeMov.SetActive(false);

    }
    protected virtual void resizeFreezeMov()
    {
        if (this.gameObject.name == "Capture0_0(Clone)")
        {
            freezeMov.transform.localPosition = new Vector3(-2.542557f, -2.10405f, 0);
            freezeMov.transform.localScale = new Vector3(5.8f, 1, 0);
        }
        else
        {
            freezeMov.transform.localPosition = new Vector3(-1.284378f, -1.088104f, 0);
            freezeMov.transform.localScale = new Vector3(1, 1, 0);
        }
        
    }
    public virtual void setAnimationSpeed()
    {
        if (animation1)
        {
            animation1.speed = currentAnimationSpeed1 * GameConfig.gamespeed;
        }
        if (animation2)
        {
            animation2.speed = currentAnimationSpeed2 *GameConfig.gamespeed;
        }
    }

    public virtual void initParams(ItemData idata)
    {
        moveSpeed = idata.moveSpeed *60;
        moveSpeedY = idata.moveSpeedY * 60;
        Vector3 nextPosition = Vector3.zero;
        // Capture0_0 ignores idata.x and sits at x 15 in scene 0, x 0 in other scenes.
        nextPosition.x = idata.subType == "Capture0_0" ? ((ScenceData.instance.currentScenceIndex == 0) ? 15 : 0) : idata.x;
        if (idata.y.ToString() == "NaN")
        {
            idata.y = 0;
         
        }
        initmmxxyy(idata);
        nextPosition.y = -idata.y;
        nextPosition.z = 2;
        this.transform.position = viewPosition = nextPosition;


        if (maxY < minY)
        {
            maxY = minY;
        }
        moveTyp = idata.moveType;

        radiu = idata.radiu;
        centerPoint = new Vector3(idata.x, -idata.y+ radiu);


        isInScence = false;
        // resetView needs the path from initAnimationPath and the pivot from resetViewSize, and
        // the overlay must exist before checkInscence, which may call onfreeze.
        initAnimationPath();

        resetViewSize();
        resetView(idata.subType);
        initFreezeMov();

        checkInscence();

        if (isEnd)
        {
            nextPosition = this.transform.position;
            GameConfig.levelTopY = nextPosition.y;
        }
    }


    


    //隐藏场外的捕获物ui
    private void setUIScence()
    {
        this.transform.GetChild(0).gameObject.SetActive(isInScence);
        this.upDateUI("Monster1_1(Clone)");
        this.upDateUI("Item1_2(Clone)");
        this.upDateUI("Item2_2(Clone)");
    }
    private void upDateUI(string child)
    {
        Transform objc = TransformUtil.getChildByName(this.transform, child);
        if (objc)
        {
            objc.gameObject.SetActive(isInScence);
        }
    }

    /// <summary>
    /// Clamps x bounds and turns the relative y offsets into world bounds: minX 10 becomes 25, maxX
    /// 600 becomes 500 then 475, and y 200 with minY -50, maxY 50 gives -250 to -150.
    /// </summary>
    protected virtual void initmmxxyy(ItemData idata)
    {
        minX = idata.minX;
        maxX = idata.maxX-100;
        if (minX < 15)
        {
            minX = 25;
        }
        if (maxX > 475)
        {
            maxX = 475;
        }
        minY = -idata.y + idata.minY;
        maxY = -idata.y + idata.maxY;
    }
    protected void initAnimationPath()
    {
        animationPath = "animation/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/";
    }
    protected virtual void resetViewSize()
    {
        _pivot = new Vector2(0, 1);
    }
    protected virtual void resetView(string subType)
    {
        string textureName = animationPath + subType;
        Texture2D texture = IMGData.instance.getTexture(textureName);
        if (texture != null)
        {
            SpriteRenderer floorimg = (SpriteRenderer)this.transform.Find("floor").GetComponent("SpriteRenderer");
            floorimg.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), _pivot, 1f);
        }

    }
    /// <summary>
    /// Frozen platforms, any state other than GAME_PLAY and stopped time all skip movement, view
    /// update, character carrying and clearing.
    /// </summary>
    public virtual void Update()
    {
        if(isFreeze)
        {
            return;
        }
        if(GameConfig.gameStatu!=GameStatuEnum.GAME_PLAY)
        {
            return;
        }
        if (GameConfig.isStopTime)
        {
            return;
        }


        if (moveTyp == 2)
        {
            circleMove();
        }
        else
        {
            lineMove();
        }
        if(isInScence)
        {
            updateView();
        }
        resetCharactor();
        checkClear();
    }
    protected virtual void checkClear()
    {
        // Destroys the platform when it is under 80 units above the camera's bottom edge, e.g.
        // camera y 1000 with size 500 clears anything below 580; checks begin on the tenth call.
        checkIndex++;
        if (checkIndex < 10)
        {
            return;
        }
        if (viewPosition.y - (Camera.main.transform.position.y - Camera.main.orthographicSize) < 80)
        {
            Object.Destroy(this.gameObject);
        }
    }

    public virtual void checkInscence()
    {
        if (isInScence )
        {
            return;
        }
        // Height above the camera's bottom edge; under screenHeight counts as visible. Once set,
        // isInScence stays true, and a freeze that arrived while hidden is applied now.
        float dy = viewPosition.y - (Camera.main.transform.position.y - Camera.main.orthographicSize);
        if (dy < GameConfig.screenHeight)
        {
            isInScence = true;
            setUIScence();
            if (isFreeze && freezeMov)
            {
                onfreeze();
            }
        }
    }
    protected virtual void updateView()
    {
        this.transform.position = viewPosition;
    }
    

    void lineMove()
    {
        if(moveSpeed!=0)
        {
            moveX();
        }
        if(moveSpeedY!=0)
        {
            moveY();
        }
    }

    //圆周运动（逆时针）
    void circleMove()
    {
        Vector3 nextPos = centerPoint;
        agl = agl + moveSpeedY * Mathf.PI / 180 * GameConfig.gamespeed * Time.deltaTime;
        nextPos.x = centerPoint.x + Mathf.Cos(agl) * radiu;
        nextPos.y = centerPoint.y + Mathf.Sin(agl) * radiu;
        viewPosition = nextPos;
    }

    void moveX()
    {
        Vector3 nextPos = viewPosition;
        // Past minX or maxX the position snaps to the bound and the direction reverses, so the
        // platform bounces between them.
        nextPos.x = nextPos.x + directionX * moveSpeed * GameConfig.gamespeed * Time.deltaTime;

       
        if (minX > viewPosition.x)
        {
            nextPos.x = minX;
            directionX = 1;
        }
        if (maxX < nextPos.x)
        {
            nextPos.x = maxX;
            directionX = -1;
        }
        viewPosition = nextPos;
    }

    protected virtual void resetCharactor()
    {
        // Places the character at viewPosition.x minus dxx and at viewPosition.y plus its bottomY
        // and dyy, keeping z from its local position, then calls checkEdg.
        if (_charactor != null)
        {
            EggController eggClass = _charactor.GetComponent("EggController") as EggController;
            Vector3 ctrpos = _charactor.transform.localPosition;
            ctrpos.x = viewPosition.x - dxx;
            ctrpos.y = viewPosition.y + eggClass.bottomY + dyy;
            _charactor.transform.position = ctrpos;
            eggClass.checkEdg();

        }
    }

    void moveY()
    {
        Vector3 nextPos = viewPosition;
        nextPos.y = nextPos.y + directionY * moveSpeedY * GameConfig.gamespeed * Time.deltaTime;
        if (minY > viewPosition.y)
        {
            nextPos.y = minY;
            directionY = 1;
        }
        if (maxY < viewPosition.y)
        {
            nextPos.y = maxY;
            directionY = -1;
        }
        viewPosition = nextPos;
    }

    public virtual void removeCharactor()
    {
        if (_charactor)
        {
			
			// Only an unfrozen Capture1_10 plays a sound on release, chosen by scene index: 10 for
			// scenes 1 and 2, 11 for 3, 12 for 4, else 4.
			int etyp = 4;
            string nm = this.gameObject.name;
			if(nm=="Capture1_10(Clone)"&&(!isFreeze))
			{
				switch(ScenceData.instance.currentScenceIndex)
				{
					case 1:
						etyp = 10;
						break;
						case 2:
						etyp = 10;
						break;
					case 3:
						etyp = 11;
						break;
					case 4:
						etyp = 12;
						break;
					default:
					
						break;
				}
				SoundEffctManager.instance.playEffectSound(etyp);
				}
          
            _charactor.transform.parent = GameObject.Find("4player").transform;
            _charactor = null;
        }
    }


    public virtual void addCharactor(GameObject ctr,float ydis)
    {

        this.standSound();
        dyy = ydis;
        _charactor = ctr;
        EggController eggClass = _charactor.GetComponent("EggController") as EggController;
        Vector3 ctrpos = _charactor.transform.position;
        ctrpos.y = viewPosition.y + eggClass.bottomY + dyy;
        _charactor.transform.position = ctrpos;
        countDxx();
        if(isEnd)
        {
            showAnimationWin();
        }

    }

    //站立后，根据地板类型播放不同音效
    protected virtual void standSound()
    {
        int etyp = 4;
        if (GameConfig.gameStatu == GameStatuEnum.GAME_PLAY)
        {
            GameObject playerInstance = PlayerUtil.getPlayerGmaeObject();
            EggController eggController = playerInstance.GetComponent("EggController") as EggController;
            if (!eggController.isSpring)
            {
                SoundEffctManager.instance.playEffectSound(etyp);
            }
        }
    }

    public void countDxx()
    {
        dxx = viewPosition.x - _charactor.transform.localPosition.x;
    }

    void showAnimationWin()
    {

        // Object.Destroy takes effect at the end of the frame, so olp's scale is still readable
        // below; the win prefab inherits the player's parent, local position and x scale.
        BufferManager.manager.clearBuffer();

        GameObject olp = GameObject.Find("player(Clone)");
        Transform rep = olp.transform.parent;

        Vector3 lpos = olp.transform.localPosition;
        GameObject.Destroy(olp);


        GameObject win = Resources.Load("pre/animationWin") as GameObject;
        GameObject player = Instantiate(win) as GameObject;
        player.transform.parent = rep;
        player.transform.localPosition = lpos;
        player.transform.localScale = new Vector3(olp.transform.localScale.x, 1, 1);
    }

    public void freeze(float radiu)
    {
        // isFreeze is always set, which stops Update, but the overlay shows only if it exists, is
        // hidden, lies between the camera's bottom edge and 1111 units above it, and is within
        // radiu of the camera.
        isFreeze = true;
        if (freezeMov == null || freezeMov.activeSelf == true)
        {
            return;
        }
        float downY = Camera.main.transform.position.y - Camera.main.orthographicSize;
       
        if(this.transform.position.y>= downY)
        {
            if(this.transform.position.y<= downY+ 1111)
            {

                float distance = Vector3.Distance(this.transform.position, Camera.main.transform.position);
                if (distance < radiu)
                {
                    onfreeze();
                }
            }

        }

    }
    protected virtual void onfreeze()
    {

        if(isInScence&& freezeMov)
        {
            
            freezeMov.SetActive(true);
            freezeMov.SendMessage("freeze");
            updateView();
        }
    }

    public virtual void unfreeze(float radiu)
    {
        if (Vector3.Distance(this.transform.position, Camera.main.transform.position) > radiu)
        {
            onUnfreeze();
        }
    }
    protected virtual void onUnfreeze()
    {
        // The overlay is told to unFreeze only while active; isFreeze is cleared either way.
        if(!isFreeze)
        {
            return;
        }
            
        if(isFreeze&& isInScence && freezeMov && freezeMov.gameObject.activeSelf)
        {
            freezeMov.SendMessage("unFreeze");
        }
        
        isFreeze = false;
    }
}
