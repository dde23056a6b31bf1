/*
 * One material slot that shows an icon, a grade image and an optional owned/needed count. A click
 * sends the material's look command. Init keeps the previous info and reloads each image only when
 * its path differs from last time. Re-initializing with the same paths only re-enables images
 * whose sprites are already set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MaterialItem : MonoBehaviour
{
    public Image iconImage;

    public Image gradeimage;

    public Button iconButton;

    public Text countText;


    public GameObject numberGm;

    /// <summary>
    /// Info from the previous Init, or null before the first one. Used for the path comparisons and
    /// by the click handler.
    /// </summary>
    private ForgeMaterial materialInfo;
    private void Start()
    {
        this.iconButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.LookGoods));
    }

    private void LookGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(this.materialInfo.lookCommand.Command);
    }

    public void Init(ForgeMaterial info)
    {
        // Both images are hidden first and re-enabled either by a load callback or directly when
        // the path is unchanged.
        this.iconImage.enabled = false;
        this.gradeimage.enabled = false;

        // Example: exitNumber "3" and needNumber "5" show "3/5". A null or empty needNumber hides
        // the count object.
        if (!string.IsNullOrEmpty(info.needNumber))
        {
            this.numberGm.SetActive(true);
            this.countText.text = string.Format("{0}/{1}", info.exitNumber,info.needNumber);
        }
        else
        {
            this.numberGm.SetActive(false);
        }

        // Loads when this is the first Init or the grade path changed. Equals is called on the new
        // info's gradeIcon, so that path must be non-null.
        if(((this.materialInfo== null)|| (!info.gradeIcon.Equals(this.materialInfo.gradeIcon))))
            ResourceUtil.AsynLoadObject(this, info.gradeIcon, delegate (UnityEngine.Object texture)
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.gradeimage.sprite = sprite;
                this.gradeimage.enabled = true;
            });
        else
        {
            // Same path as before: the sprite from the earlier load is still assigned, so it only
            // needs enabling.
            this.gradeimage.enabled = true;
        }

        if ((this.materialInfo == null) || (!info.iconPath.Equals(this.materialInfo.iconPath)))
        ResourceUtil.AsynLoadObject(this, info.iconPath, delegate (UnityEngine.Object texture)
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.iconImage.sprite = sprite;
            this.iconImage.enabled = true;

        });
        else
        {
            this.iconImage.enabled = true;
        }
        // Repeats the unchanged-path case above and enables iconImage again.
        if (this.materialInfo != null)
        {
            if (info.iconPath.Equals(this.materialInfo.iconPath))
            {
                this.iconImage.enabled = true;
            }
        }
        // Stored last so the comparisons above see the previous info.
        this.materialInfo = info;
    }

}
