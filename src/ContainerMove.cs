/*
 * Scrolls the container upward to follow the character during play: Update either checks or moves
 * depending on showType, and each move shifts the y, repositions registered background items and
 * sets GameConfig.isUpdateScreen. The static instance is set by the first Start to run.
 */
using UnityEngine;
using System.Collections;

public class ContainerMove : MonoBehaviour {
    public int showType = -1;
    //0为原始状态，1为卷动状态
    private static ContainerMove instance;
    private float targetY;
    private float moveSpeed;
    private float startY;
    ArrayList backItems = new ArrayList();
    public static ContainerMove getInstance() {
        return instance;
    }
    
    void Start() {
        if (instance != null) {
            return;
        }
        instance = this;
        moveSpeed = 10;
    }

    // Update is called once per frame
    void Update() {
        if(GameConfig.gameStatu != GameStatuEnum.GAME_PLAY)
        {
            return;
        }
		switch(showType){
            case 1:moveScreen();break;
            case 0:checkScreen();break;
        }
    }

    void moveScreen() {
        float PSY = transform.position.y;
        float ySpeed = moveSpeed;
        // When less than one step remains, scrolling ends without taking that step, so the
        // position stops just short of targetY.
        if (targetY - PSY < ySpeed)
        {
            showType = 0;
        }
        else
        {
            PSY = PSY + ySpeed;
        }
        setScreenPosition(PSY);
    }

    public void addBackItems(GameObject back)
    {
        backItems.Add(back);
    }

    public void clearBackItems() {
        backItems.Clear();
    }

    void moveBackItems()
    {
        // This is the container's y minus the camera half-height; the "1back" item follows it at
        // 0.4 for parallax.
        float lastY = transform.position.y - Camera.main.orthographicSize;
        foreach (GameObject beItemOnMove in backItems)
        {
            if (beItemOnMove.name == "1back")
            {
                beItemOnMove.transform.localPosition = new Vector3(beItemOnMove.transform.localPosition.x, lastY * 0.4f, 0);
                (beItemOnMove.GetComponent("BackRenderer") as BackRenderer).updateBack();
            }
            else
            {
                beItemOnMove.SendMessage("setPosition", lastY);
            }
        }
    }

    public void setScreenPosition(float psy) {
        transform.position = new Vector3(transform.position.x, psy, -100);
		moveBackItems();
        checkItemsOnMove();
    }
    
    void checkItemsOnMove() {
        GameConfig.isUpdateScreen = true;
	}

    public void startRend() {
        showType = 0;
    }

    public void stopRend() {
        showType = -1;
    }

    public void pauseRend()
    {
        showType = -1;
    }

    void checkScreen() {
        if (startY == 0) {
            startY = Camera.main.orthographicSize;
        }
        // For example, with startY 400, y 400 and the character at 1000, the gap is 1000 > 500, so
        // the scroll target becomes 1000 + 400 - 200 = 1200.
        if (GameConfig.charactorYPosition - (transform.position.y - startY) > 500) {
            targetY = GameConfig.charactorYPosition + startY - 200;
            showType = 1;
        }
    }
}
