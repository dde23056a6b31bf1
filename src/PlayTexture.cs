/*
 * Full-screen picture viewer. ShowCurrentImage downloads an image from a URL in a coroutine, turns
 * it into a sprite centred on screen and scales it to fit. Pressing the button destroys the
 * viewer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayTexture : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/BigPicture";
    public Image testImage;
    public Button thisbtn;

    private Texture2D texture2d;

    private float x;
    private float y;

    void Awake()
    {
        thisbtn.onClick.AddListener(ShowBigImage);
    }

    IEnumerator ShowImage(string url)
    {

        WWW www = new WWW(url);
        yield return www;
        while (www.isDone == false);
        {
            texture2d = www.texture;
            Sprite sp= Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
            testImage.rectTransform.anchoredPosition = new Vector2(0f,0f);
            testImage.sprite = sp;
            // Landscape scales the image to screen height and portrait to screen width, keeping
            // the aspect ratio. For example, a 1000x500 texture on a 1920x1080 screen becomes
            // 2160x1080.
            if (Screen.width > Screen.height)
            {
                float x = (float)Screen.height / texture2d.height;
                testImage.rectTransform.sizeDelta = new Vector2(texture2d.width * x, Screen.height);
            }
            else
            {
                float x = (float)Screen.width / texture2d.width;
                testImage.rectTransform.sizeDelta = new Vector2(Screen.width, texture2d.height*x);
            }
            testImage.enabled = true;
        }
    }

    public void ShowCurrentImage(string url)
    {
        StartCoroutine(ShowImage(url));
    }

    public void ShowBigImage()
    {
        GameObject.Destroy(this.gameObject);
    }
}
