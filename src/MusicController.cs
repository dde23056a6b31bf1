/*
 * Binds the music and sound volume sliders to SoundManager. Before any volume has been set, both
 * start at 0.8; otherwise they load the stored values. Each change stores the value, updates the
 * percent label and marks the volumes as set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicController : MonoBehaviour
{
    //滑动条
    public Slider musicSlider;
    public Slider soundSlider;

    public TitleandValue music;
    public TitleandValue sound;

    void Awake()
    {
        music.Title.text = Localization.Instance["musicTitle"];
        sound.Title.text = Localization.Instance["soundTitle"];
    }

    void Start()
    {
        if (!SoundManager.Instance.hasSetBK)
        {
            musicSlider.value = soundSlider.value = 0.8f;
            music.Value.text = sound.Value.text = "80%";
        }
        else
        {
            musicSlider.value = SoundManager.Instance.BKmusicValue;
            soundSlider.value = SoundManager.Instance.value;
        }
        // Listeners are added only after the initial values, so setting the sliders here does not
        // write back to SoundManager or mark the volumes as set.
        ShowSliderValue(music.Value, musicSlider.value);
        ShowSliderValue(sound.Value, soundSlider.value);
        musicSlider.onValueChanged.AddListener(OpenOrCloseMusic);
        soundSlider.onValueChanged.AddListener(OpenOrCloseSound);
    }

    void OpenOrCloseMusic(float value)
    {
        SoundManager.Instance.SetMusic(musicSlider.value);
        AttachMusic.changeVolume();
        ShowSliderValue(music.Value, value);
        SoundManager.Instance.hasSetBK = true;
    }

    void OpenOrCloseSound(float value)
    {
        SoundManager.Instance.value = value;
        ShowSliderValue(sound.Value, value);
        SoundManager.Instance.hasSetBK = true;
    }

    void ShowSliderValue(Text text, float value)
    {
        // Rounds to a whole percent: 0.456 gives "46%".
        text.text = System.Math.Round(value * 100, 0) + "%";
    }
}
