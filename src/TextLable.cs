using UnityEngine;
using System.Collections;

/// <summary>
/// A row of digit glyphs cut from one strip texture that holds the digits 0 to 9 side by side. Each
/// character gets its own child SpriteRenderer ("w0", "w1", ...) at the given sorting order, so the
/// label sits above the MainPopUpSys backdrop of its window (205 over 200, 505 over 400).
/// </summary>
public class TextLable : MonoBehaviour {
	/// <summary>
	/// Fonts of the labels; the name is the strip's name in TextTureData (ui/word/NAME).
	/// </summary>
	public enum WORDTYPE{ITEM,GOLD,DIAMON,cj1,cj2,Ready}

	private Texture2D strip;
	private float cellWidth;
	private float cellHeight;
	private float advance;
	private float scale = 1;
	private int order;
	private bool isLeft;
	private string _text = string.Empty;
	private ArrayList glyphs = new ArrayList();

	/// <summary>
	/// Setting it rebuilds the glyphs. Characters other than 0 to 9 keep their place but show nothing.
	/// </summary>
	public string text{
		get{
			return _text;
		}
		set{
			_text = value == null ? string.Empty : value;
			showText();
		}
	}

	/// <summary>
	/// Strip at glyphPath (for example scences/scence1/pauseWord) with cells of cellW x cellH pixels,
	/// one character every adv units, centred on this object.
	/// </summary>
	public void initParam(string glyphPath, float cellW, float cellH, float adv, float scl, int sortOrder){
		setStrip(IMGData.instance.getTexture(glyphPath), cellW, cellH, adv, scl, sortOrder, false);
	}

	/// <summary>
	/// Strip of a word type, ten equal cells across its width. With left set the row starts at this
	/// object and grows to the right (item counts beside an icon); otherwise it is centred.
	/// </summary>
	public void initParam(WORDTYPE wordType, float adv, float scl, int sortOrder, bool left = false){
		Texture2D tex = TextTureData.instance.getTexture(wordType.ToString());
		float cw = tex != null ? tex.width / 10f : adv;
		float ch = tex != null ? tex.height : adv;
		setStrip(tex, cw, ch, adv, scl, sortOrder, left);
	}

	/// <summary>
	/// initParam runs again on every refresh, so the old glyphs are rebuilt with the new font.
	/// </summary>
	private void setStrip(Texture2D tex, float cw, float ch, float adv, float scl, int sortOrder, bool left){
		strip = tex;
		cellWidth = cw;
		cellHeight = ch;
		advance = adv;
		scale = scl;
		order = sortOrder;
		isLeft = left;
		showText();
	}

	private void clearGlyphs(){
		foreach(GameObject go in glyphs){
			Object.Destroy(go);
		}
		glyphs.Clear();
	}

	private void showText(){
		clearGlyphs();
		int count = _text.Length;
		// Centred: e.g. three glyphs with advance 30 sit at -30, 0 and 30.
		float startX = isLeft ? 0 : -(count - 1) * advance * scale / 2f;
		for(int i = 0; i < count; i++){
			GameObject go = new GameObject("w" + i);
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3(startX + i * advance * scale, 0, 0);
			go.transform.localScale = new Vector3(scale, scale, 1);
			SpriteRenderer sr = go.AddComponent("SpriteRenderer") as SpriteRenderer;
			sr.sortingOrder = order;
			int digit = _text[i] - '0';
			if(strip != null && digit >= 0 && digit <= 9){
				sr.sprite = Sprite.Create(strip, new Rect(digit * cellWidth, 0, cellWidth, cellHeight), new Vector2(0.5f, 0.5f), 1);
			}
			glyphs.Add(go);
		}
	}
}
