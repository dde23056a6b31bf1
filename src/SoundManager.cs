/*
 * Plays sound effects and one looping background track. Each effect resolves to a clip under
 * Sounds/, taken from ClipsDic or loaded asynchronously through ResourceUtil. Every play spawns a
 * temporary child GameObject with its own AudioSource, destroyed when the clip ends. Background
 * music uses the single looping AudioSource created in Awake, which SetMusic, OpenBgMusic and
 * CloseBgMusic adjust or toggle.
 */
using System.Collections.Generic;
using UnityEngine;

//游戏中的音Path = XXXX.wav
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance = null;

    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
            return instance;
        }
    }

    private Dictionary<string, Object> ClipsDic = new Dictionary<string, Object>();
    /// <summary>
    /// Volume given to each effect source when it starts; changing it does not affect sounds
    /// already playing.
    /// </summary>
    public float value = 1;
    private string BtnPath = "BtnSFX";
    private string npcfunBtnPath = "pickup";
    private string ClickPath = "PaoPaoUp";
    AudioSource groundAudioSource;
    void Awake()
    {
        instance = this;
        // The only persistent source, reserved for looping background music.
        groundAudioSource = gameObject.AddComponent<AudioSource>();
        groundAudioSource.loop = true;
    }

    #region 声明定义区
    /// <summary>
    /// Path of the last requested background track, used to skip repeat requests.
    /// </summary>
    private string groundMusicPath = string.Empty;

    [HideInInspector]
    public float BKmusicValue = 0.8f;
    public bool hasSetBK = false;
    #endregion

    #region 音效播放
    /// <summary>
    /// btnIndex is not used; the call simply resumes paused background music.
    /// </summary>
    public void GetVoiceState(string btnIndex)
    {
        //在这里获取到主界面上音效按钮的状态，当开启时候让他直接播放
        groundAudioSource.UnPause();
    }
    public void GetVoiceState1()
    {
        groundAudioSource.Pause ();
    }
    /// <summary>
    /// Stores the volume and, through OpenBgMusic, also restarts the track if it was stopped.
    /// </summary>
    public void SetMusic(float musicValue)
    {
        BKmusicValue = musicValue;
        OpenBgMusic(BKmusicValue);
    }
    //3D音效播放
    public void Play3DSFX(string sfx, GameObject sourceObject)
    {
        sfx = HandleMusicPath(sfx);
        // When the clip is in ClipsDic the lambda runs immediately; otherwise it runs after the
        // asynchronous load.
        ResolveClipObject(sfx, clip =>
        {
            Play3DAudio(clip as AudioClip, sourceObject);
        });
    }
    //2D音效播放
    public void Play2DSFX(string sfx)
    {
        sfx = HandleMusicPath(sfx);
        ResolveClipObject(sfx, clip =>
        {
            PlayAudio(clip as AudioClip);
        });
    }

    void PlayAudio(AudioClip auclip, GameObject ob = null)
    {
        GameObject go = new GameObject("AudioSource");
        go.transform.parent = transform;
        if (ob != null)
            go.transform.position = ob.transform.position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = auclip;
        source.volume = value;
        source.Play();
        // The temporary object lives exactly as long as the clip: a 1.5 s clip is destroyed 1.5 s
        // after it starts.
        Destroy(go, auclip.length);
    }

    void Play3DAudio(AudioClip auclip, GameObject ob = null)
    {
        GameObject go = new GameObject("AudioSource");
        go.transform.parent = transform;

        // Without a source object no AudioSource is added, so nothing plays, and the empty object
        // is still destroyed after the clip length.
        if (ob != null)
        {
            go.transform.position = ob.transform.position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = auclip;
            source.maxDistance = 200;
            source.minDistance = 4;
            // A spatialBlend of 1 makes the sound fully 3D, attenuating with distance between 4
            // and 200 units.
            source.spatialBlend = 1;
            source.volume = value;
            source.Play();
        }
        Destroy(go, auclip.length);
    }


    public void playTouchButtonSound()
    {
        Play2DSFX(BtnPath);
    }

    public void PickUpGoodsSound()//捡东西的声音单独播放
    {
        Play2DSFX(npcfunBtnPath);
    }

    public void playEnterButtonSound()
    {
        Play2DSFX(ClickPath);
    }

    #endregion

    #region 背景音乐播放
    public void PlayGroundMusic(string path)
    {
        path = HandleMusicPath(path);

        // Requesting the track already set returns early, so calling again with the same track
        // does not restart it.
        if (groundMusicPath.Equals(path))
        {
            return;
        }
        // Recorded before the load completes, so a repeat call made while it is loading is also
        // ignored.
        groundMusicPath = path;

        ResourceUtil.AsynLoadObject(this, path, ob =>
        {
            AudioClip clip = ob as AudioClip;
            groundAudioSource.Stop();
            groundAudioSource.clip = clip;
            groundAudioSource.Play();
            groundAudioSource.volume = BKmusicValue;
        });
    }
    #endregion
    #region  释放
    /// <summary>
    /// 释放音效管理器的资源
    /// </summary>
    public void Release()
    {
        ClipsDic.Clear();
        // Clearing the dictionary drops its references, so UnloadUnusedAssets can free those clips
        // if nothing else holds them.
        Resources.UnloadUnusedAssets();
    }

    public void CloseBgMusic()
    {
        if (groundAudioSource.isPlaying)
        {
            groundAudioSource.Stop();
        }
    }
    public void OpenBgMusic(float musicValue)
    {
        // Playback restarts only when not already playing; the volume is updated either way.
        if (!groundAudioSource.isPlaying)
        {
            groundAudioSource.Play();
        }
        groundAudioSource.volume = musicValue;
    }
    public void CloseSound()
    {

    }

    public void OpenSound(float soundValue)
    {

    }
    #endregion
    #region 私有辅助方法

    private void ResolveClipObject(string path, System.Action<Object> loaded)
    {
        if (ClipsDic.ContainsKey(path))
        {
            loaded(ClipsDic[path]);
        }
        else
        {
            ResourceUtil.AsynLoadObject(this, path, ob =>
            {
                loaded(ob);
            });
        }
    }

    private string HandleMusicPath(string path)
    {
        // Any path containing Sounds/ is kept as is, and any other gets it prefixed: BtnSFX
        // becomes Sounds/BtnSFX.
        if (path.Contains("Sounds/"))
        {
            return path;
        }
        else
        {
            string newPath = string.Format("Sounds/{0}", path);
            return newPath;
        }
    }
    #endregion
}
