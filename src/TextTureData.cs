using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Digit strips of the TextLable fonts, one texture per word type at ui/word/NAME (NAME as in
/// TextLable.WORDTYPE: ITEM, GOLD, DIAMON, cj1, cj2, Ready).
/// </summary>
public class TextTureData {
	public const string WORD_PATH="ui/word/";
	public static readonly string[] WORD_NAMES=new string[]{"ITEM","GOLD","DIAMON","cj1","cj2","Ready"};
	private static TextTureData _instance;
	private Dictionary<string,Texture2D> textures;
	private TextTureData(){}

	public static TextTureData instance{
		get{
			if(_instance==null){
				_instance=new TextTureData();
			}
			return _instance;
		}
	}
	/// <summary>
	/// Loads every word texture once; later calls do nothing.
	/// </summary>
	public void initTextureArr(){
		if(textures!=null){
			return;
		}
		textures=new Dictionary<string, Texture2D>();
		foreach(string nm in WORD_NAMES){
			Texture2D tex=IMGData.instance.getTexture(WORD_PATH+nm);
			if(tex!=null){
				textures[nm]=tex;
			}
		}
	}
	/// <summary>
	/// The digit strip of a word type (for example TextLable.WORDTYPE.GOLD.ToString()), or null.
	/// </summary>
	public Texture2D getTexture(string wordType){
		initTextureArr();
		Texture2D tex;
		if(textures.TryGetValue(wordType,out tex)){
			return tex;
		}
		return IMGData.instance.getTexture(WORD_PATH+wordType);
	}
}
