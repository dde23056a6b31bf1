using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music that plays from an object of the scene, on the object's own AudioSource: its volume
/// follows the background-music setting of SoundManager.
/// </summary>
public class AttachMusic : MonoBehaviour
{
    private static readonly List<AttachMusic> musics = new List<AttachMusic>();

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        musics.Add(this);
        source.volume = SoundManager.Instance.BKmusicValue;
    }

    void OnDisable()
    {
        musics.Remove(this);
    }

    public static void changeVolume()
    {
        foreach (AttachMusic music in musics)
        {
            music.source.volume = SoundManager.Instance.BKmusicValue;
        }
    }
}
