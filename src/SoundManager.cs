using UnityEngine;

/// <summary>
/// Background music on the root "main": one track at a time, chosen by id (SoundSY, SoundMain,
/// SoundGame1..4) and loaded from Resources sound/ID. The track keeps running while
/// GameConfig.activeSound is off, silently, so turning sound on again resumes it.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	/// <summary>
	/// Id of the running track, empty when none runs.
	/// </summary>
	public string currentSound = string.Empty;
	/// <summary>
	/// True while the running track is heard, that is while sound is on.
	/// </summary>
	public bool isPlaying;
	public float volume = 1;
	public AudioClip clip;
	/// <summary>
	/// Seconds a track played once lasts: the clips are blank placeholders and hold no length.
	/// </summary>
	public float trackLength = 4;
	private bool isLoop = true;
	private float endTime;
	private GameObject callbackTarget;
	private string callbackName;

	void Awake(){
		instance = this;
	}

	void Update(){
		if(!isLoop && currentSound != string.Empty && Time.time >= endTime){
			string cb = callbackName;
			GameObject target = callbackTarget != null ? callbackTarget : this.gameObject;
			stopTrack();
			if(!string.IsNullOrEmpty(cb)){
				target.BroadcastMessage(cb);
			}
		}
	}

	/// <summary>
	/// Loops the track id. An empty id keeps the current track, and the id already running is not
	/// restarted.
	/// </summary>
	public void changeBackSound(string id){
		if(string.IsNullOrEmpty(id) || id == currentSound){
			return;
		}
		callbackName = null;
		callbackTarget = null;
		playTrack(id, true);
	}

	/// <summary>
	/// Plays the track id at volume vol. Played once (loop false), it ends after trackLength seconds
	/// and then callback is broadcast from target, or from this object ("main", which holds every
	/// window) when target is null.
	/// </summary>
	public void fixBackSound(string id, float vol, GameObject target, string callback, bool loop){
		volume = vol;
		callbackTarget = target;
		callbackName = callback;
		playTrack(id, loop);
	}

	/// <summary>
	/// Stops the music (a level is won or lost); the next changeBackSound starts a track again.
	/// </summary>
	public void hideBackSound(){
		callbackName = null;
		callbackTarget = null;
		stopTrack();
	}

	/// <summary>
	/// Receiver of the "showSound" broadcast: GameConfig.activeSound has changed.
	/// </summary>
	public void showSound(){
		isPlaying = currentSound != string.Empty && GameConfig.activeSound;
	}

	private void playTrack(string id, bool loop){
		currentSound = id;
		isLoop = loop;
		endTime = Time.time + trackLength;
		clip = Resources.Load("sound/" + id, typeof(AudioClip)) as AudioClip;
		showSound();
	}

	private void stopTrack(){
		currentSound = string.Empty;
		isLoop = true;
		clip = null;
		showSound();
	}
}
