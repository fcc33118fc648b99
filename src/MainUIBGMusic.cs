/*
 * Plays main-UI background music from paths loaded through an AssetLoader and can lower its volume
 * for a while. Until welcome mode finishes, it starts on the green-part track.
 */
using System.Collections;
using UnityEngine;

/** 回城背景音乐 */
[RequireComponent(typeof(AudioSource))]
public class MainUIBGMusic : MusicOnAwake
{
	/** 地图中只有绿色才有的声音 */
	public const string GreenMusic = "Sound/BGM/BGM_GreenPart";

	public static MainUIBGMusic Instance { get; private set; }

	private int downIndex;
	
	public string greenMusic = string.Empty;

	public override void Awake()
	{
		base.Awake();
		Instance = this;

		greenMusic = GreenMusic;
		if(!UserManager.IsWelcomModeFinished) {
			curMusic = GreenMusic;
		}
	}

	public override void OnEnable()
	{
		Play(curMusic);
	}

	public void OnDisable()
	{
		curMusic = string.Empty;
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public void Play(string path)
	{
		if(path.Equals(curMusic) && audio.isPlaying) {
			return;
		}

		// curMusic is updated before loading, so a failed load still records the new path while
		// the old clip keeps playing.
		curMusic = path;
		if(loader == null) {
			loader = gameObject.AddComponent<AssetLoader>();
		}
		var a = loader.LoadAudioClip(path);
		if(a == null) {
			return;
		}
		if(clip != null) {
			Resources.UnloadAsset(clip);
		}
		audio.clip = clip = a;
		AudioManager.PlayMusic(audio, audio.clip, 1, audio.loop);
	}

	public void TurnDown(float time)
	{
		StartCoroutine(DownTask(time));
	}

	private IEnumerator DownTask(float time)
	{
		// Each call bumps downIndex, and only the latest call restores the volume. For example,
		// with TurnDown(3) and then TurnDown(2) one second later, at 3s the first task sees 2 != 1
		// and stops, and the second restores the volume.
		var tmpIndex = ++downIndex;
		audio.volume = GlobalConfigs.Music * 0.1F;
		yield return new WaitForSeconds(time);
		//调用时长内也有可能修改调用者一样不作处理了
		if(tmpIndex != downIndex) {
			yield break;
		}
		audio.volume = GlobalConfigs.Music;
	}
}
