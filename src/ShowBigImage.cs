using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using LitJson;

public class ShowBigImage : MonoBehaviour
{
    public Button lookBtn;
    public Image img;

    string path;

    // Use this for initialization
    void Start()
    {
        lookBtn.onClick.AddListener(LookBigImage);  
    }

    /// <summary>
    /// The argument is treated as a local file path and turned into a file URL.
    /// </summary>
    public void Init(string url)
    {
        path = "file://" + url;
        StartCoroutine(ShowImage(path));
    }

    IEnumerator ShowImage(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Texture2D texture2d = www.texture;
       // Uses the whole loaded texture as the sprite, with its pivot in the centre.
       Sprite sp = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(.5f, .5f));
        img.sprite = sp;
        img.enabled = true;
    }

    public void LookBigImage()
    {
        // Sends the same file URL that was used to load the preview.
        EventCenter.HandleGameEvent(GameEventType.GAME_LOOK_BIG_IMAGE_EVENT, path);
    }
}
