using UnityEngine;

/// <summary>
/// Caches its SpriteRenderer at start.
/// </summary>
public class SpriteSee : MonoBehaviour {
	private SpriteRenderer sp;
	// Use this for initialization
	void Start () {
		sp = this.gameObject.GetComponent ("SpriteRenderer") as SpriteRenderer;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
