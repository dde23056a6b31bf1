/*
 * Init stores a URL, Start fetches the AudioSource, and the button calls SoundManager's
 * GetVoiceState1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家语音
/// </summary>
public class PlayerSound : MVCBehavior {

    public Button soundButton;

    private AudioSource audioSource;

    private string path;
    // Use this for initialization
    void Start () {

        audioSource = GetComponent<AudioSource>();
        soundButton.onClick.AddListener(ShowSound);
    }

    public void Init(string url)
    {
        path = url;
    }

    void ShowSound()
    {
        SoundManager.Instance.GetVoiceState1();
    }
}
