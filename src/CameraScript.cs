using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        reset();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
    }

    public void reset()
    {
        GameConfig.charactorYPosition = 0;
        // The half-height keeps the view 600 units wide, e.g. 1080x1920 gives 533.3.
        gameObject.camera.orthographicSize = 300f * Screen.height / Screen.width;
        // The bottom edge sits at y=0.
        gameObject.transform.position = new Vector3(300, gameObject.camera.orthographicSize, -100);
    }
}
