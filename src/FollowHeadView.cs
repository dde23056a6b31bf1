/*
 * Holds a follower's display data and shows it in a pooled head view. Init sets the name, hides
 * the icon until its texture loads asynchronously, and then stores the info. CheckHidden uses that
 * stored FollowID to decide whether to return the view to the pool.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FollowInfo
{
    public string iconPath;

    public string followName;

    public string followLevel;

    public float hpPercent;
    public string FollowID;

}

public class FollowHeadView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/FollowHeadView";

    public Image headIcon;

    public Text followName;

    public FollowInfo followInfo { get; private set; }

    public void Init(FollowInfo info)
    {
        followName.text = info.followName;

        // The icon stays hidden until the loaded texture is wrapped in a full-size sprite with a
        // centred pivot.
        headIcon.enabled = false;
        ResourceUtil.AsynLoadObject(this, info.iconPath, delegate (UnityEngine.Object icon)
        {
            Texture2D iconT = icon as Texture2D;
            Sprite thisSprite = Sprite.Create(iconT, new Rect(0, 0, iconT.width, iconT.height), new Vector2(0.5f, 0.5f));
            headIcon.sprite = thisSprite;
            headIcon.enabled = true;
        });

        followInfo = info;
    }
    public void CheckHidden(string monsterId)
    {
        // An empty or null monster ID pools the view in every case; otherwise only the view whose
        // FollowID matches is pooled.
        if (string.IsNullOrEmpty(monsterId) || followInfo.FollowID.Equals(monsterId))
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }
}
