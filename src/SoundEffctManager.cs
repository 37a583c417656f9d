using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effect sounds on the root "main", by id (sound/1 .. sound/44), on two channels: a new effect cuts
/// the one on its own channel only, so playEffectSound2 plays over playEffectSound (a landing and a
/// spring in one frame). Nothing plays while GameConfig.activeSound is off.
/// </summary>
public class SoundEffctManager : MonoBehaviour {
	public static SoundEffctManager instance;
	/// <summary>
	/// Id playing on channel 1 (playEffectSound) and channel 2 (playEffectSound2), 0 for none.
	/// </summary>
	public int channel1;
	public int channel2;
	/// <summary>
	/// Seconds an effect lasts: the clips are blank placeholders and hold no length.
	/// </summary>
	public float effectLength = 1;
	/// <summary>
	/// The effects heard, oldest first, the last MAX_PLAYED of them.
	/// </summary>
	public List<int> playedSounds = new List<int>();
	private const int MAX_PLAYED = 100;
	private float endTime1;
	private float endTime2;
	private List<int> delayIds = new List<int>();
	private List<float> delayTimes = new List<float>();

	void Awake(){
		instance = this;
	}

	void Update(){
		if(channel1 != 0 && Time.time >= endTime1){
			channel1 = 0;
		}
		if(channel2 != 0 && Time.time >= endTime2){
			channel2 = 0;
		}
		for(int i = 0; i < delayIds.Count; i++){
			if(Time.time >= delayTimes[i]){
				int id = delayIds[i];
				delayIds.RemoveAt(i);
				delayTimes.RemoveAt(i);
				i--;
				playEffectSound(id);
			}
		}
	}

	public void playEffectSound(int id){
		if(play(id)){
			channel1 = id;
			endTime1 = Time.time + effectLength;
		}
	}

	public void playEffectSound2(int id){
		if(play(id)){
			channel2 = id;
			endTime2 = Time.time + effectLength;
		}
	}

	/// <summary>
	/// Plays id on channel 1 after sec seconds (the countdown's first beep).
	/// </summary>
	public void playEffectSoundDelay(int id, float sec){
		delayIds.Add(id);
		delayTimes.Add(Time.time + sec);
	}

	/// <summary>
	/// Stops id on whichever channel plays it, and drops it if it is still waiting (the rocket loop
	/// 27 when the rocket ends).
	/// </summary>
	public void stopSound(int id){
		if(channel1 == id){
			channel1 = 0;
		}
		if(channel2 == id){
			channel2 = 0;
		}
		for(int i = delayIds.Count - 1; i >= 0; i--){
			if(delayIds[i] == id){
				delayIds.RemoveAt(i);
				delayTimes.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Receiver of the "showSound" broadcast: turning sound off stops what plays.
	/// </summary>
	public void showSound(){
		if(!GameConfig.activeSound){
			channel1 = 0;
			channel2 = 0;
		}
	}

	private bool play(int id){
		if(!GameConfig.activeSound){
			return false;
		}
		Resources.Load("sound/" + id, typeof(AudioClip));
		playedSounds.Add(id);
		if(playedSounds.Count > MAX_PLAYED){
			playedSounds.RemoveAt(0);
		}
		return true;
	}
}
