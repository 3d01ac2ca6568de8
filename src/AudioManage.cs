/*
 * Plays looping background music and one-shot sound effects through a single AudioManage instance
 * that survives scene loads. The static entry points forward to Instance_, which Awake assigns
 * when Create opens the AUDIO window, so Create must run before any of them. Clips are loaded from
 * Resources by enum member name and cached in one dictionary per kind. The on/off switches live on
 * MainPlayer.It, and every entry point except PlayerVictoryEffect returns without effect while
 * MainPlayer.It is null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.obtevo;

public class AudioManage : SqComponent
{
	public  AudioListener AudioListener_;
	public AudioSource AudioSource_;
	
	public UIPlaySound GameEffect_;
	/// <summary>
	/// Set by Awake; all static methods dereference it without a null check.
	/// </summary>
	public static AudioManage Instance_;
	
	/// <summary>
	/// Caches the result of every load, including a null clip, so a missing resource is looked up
	/// in Resources only once and is then only logged.
	/// </summary>
	private Dictionary<string, AudioClip> SoundEffectClip_ = new Dictionary<string, AudioClip>();
    private Dictionary<string, AudioClip> SoundBgClip_ = new Dictionary<string,AudioClip>();
	/// <summary>
	/// Member names are the resource file names, because ToString of the member is appended to
	/// bgpath; renaming a member changes the file that gets loaded.
	/// </summary>
	public enum MusicType
	{
		maintheme=0,//年年有鹅
		game_music_1,
		game_music_2,
		game_music_3,
		
	}
	
	public enum SoundEffectType
	{
		attack_ = 0,
		attack_bianfu,
		ballon_die01,
		duck_fly,// 飞
		hit_jinbi,// 金币
		hit_yezhu, // 叶子
		item_biaoqiang, // 镖枪道具
		item_huixuanbiao, // 回旋镖道具
		duck_sound,	// 鹅的声音
		shirenhua_fly02, // 豆芽菜发飞的声音
		shirenhua_eat, // 吃东西的声音
		time, // 时间到没死
		win, // 时间到没死	
	}

	private string bgpath = "Sound/Bg/";
	private string effectpath = "Sound/effect/";
	
	public static void Create()
	{
		if (null == Instance_)
		{
			ShowWindowUI(UIWindow.AUDIO);
			// This line needs Instance_ to be set already, which only happens once the shown
			// window's AudioManage has run Awake.
			UnityEngine.Object.DontDestroyOnLoad(Instance_.gameObject);
		}
	}
	
	void Awake()
	{
		Instance_ = this;
	}
	
	/// <summary>
	/// 设置背景音
	/// </summary>
	/// <param name="is_switch">If set to <c>true</c> is_switch.</param>
	public static void SetBgSound(bool is_switch)
    {
		if(MainPlayer.It == null){
			return;
		}
        
        // Nothing happens when the stored flag already equals is_switch, so repeated calls do not
        // restart the music.
        if(MainPlayer.It.isBgMusicOn != is_switch)
        {
			MainPlayer.It.isBgMusicOn = is_switch;
			if (is_switch)
            {
				// The source is enabled before Play and paused before it is disabled, so a later
				// re-enable resumes from the paused point.
				Instance_.AudioSource_.enabled = true;
                Instance_.AudioSource_.Play();
            }
            else
            {
                Instance_.AudioSource_.Pause();
				Instance_.AudioSource_.enabled = false;
            }
        }
	}
	
	/// <summary>
	/// 播放音乐.
	/// </summary>
	/// <param name="type">Type.</param>
    private void PlayMusic(MusicType type)
	{
		if(MainPlayer.It == null){
			return;
		}
		AudioClip aclip;
		string name = type.ToString();
		if (!SoundBgClip_.TryGetValue(name, out aclip)) {
			// Example: MusicType.game_music_1 loads "Sound/Bg/game_music_1".
			aclip = (AudioClip)Resources.Load(bgpath + name);
			SoundBgClip_[name]= aclip;
		}
		
		if(aclip == null){
			Debug.Log(name + "音乐为空");
			return;
		}
		
		// The clip is assigned even when music is off, so a later SetBgSound(true) plays this
		// clip.
		AudioSource_.clip = aclip;
		
		if (MainPlayer.It.isBgMusicOn) {
			AudioSource_.Play();
		}
		
		AudioSource_.loop = true;
	}
	
	/// <summary>
	/// 播放非音效音乐 type =" MusicType.maintheme"
	/// </summary>
	public static void PlayBgMusic(MusicType type)
	{
		Instance_.PlayMusic(type);
    }
	
	/// <summary>
	/// 设置音效背景音
	/// </summary>
	/// <param name="is_switch">If set to <c>true</c> is_switch.</param>
	public static void SetEffectSound(bool is_switch)
    {
		if(MainPlayer.It == null){
			return;
		}
        if (MainPlayer.It.isEffectOn != is_switch)
        {
			MainPlayer.It.isEffectOn = is_switch;
			if (is_switch)
            {
				Instance_.GameEffect_.enabled = true;
                Instance_.GameEffect_.Play();
            }
            else
            {
				// Only disables GameEffect_; a sound already playing is not stopped here.
				Instance_.GameEffect_.enabled = false;
            }
        }
        Debug.Log("音效" + MainPlayer.It.isEffectOn);
	}
	
	/// <summary>
	/// 播放音效.
	/// </summary>
	/// <param name="type">Type.</param>
	private void PlaySoundEffectMusic(SoundEffectType type)
	{
		if(MainPlayer.It == null){
			return;
		}

		AudioClip aclip;
		string name = type.ToString();
		if (!SoundEffectClip_.TryGetValue(name, out aclip)) {
			aclip = (AudioClip)Resources.Load(effectpath + name);
			SoundEffectClip_[name]= aclip;
		}
		
		if(aclip == null){
			
			Debug.Log(name + "音乐为空"); 
			return;
		}
		// GameEffect_ is a single player, so each effect replaces the clip of the one before it.
		GameEffect_.audioClip =  aclip;
		if (GameEffect_.audioClip) {
			GameEffect_.Play();
		}
	}
	
	
	/// <summary>
	/// 播放音效
	/// </summary>
	public static void PlayEffect(SoundEffectType type)
	{
		if(MainPlayer.It == null){
			return;
		}
		
		if(MainPlayer.It.isEffectOn){
			Instance_.PlaySoundEffectMusic(type);
		}
	}
	
	/// <summary>
	/// 过关的搞怪音乐
	/// </summary>
	public static void PlayerVictoryEffect()
	{
		Instance_.AudioSource_.Pause();
	}
}
