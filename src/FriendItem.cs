/*
 * Fills a recycled scroll-list cell with one friend's name and icon, greys out the icon for state
 * 2, and on click asks CommunicationProxy for that friend's equipped gear.
 */
using System;
using UnityEngine.UI;
using UnityEngine;


/// <summary>
/// 好友列表显示内容
/// </summary>
public class FriendItem :UIMultiScrollIndex
{
    public Button iconButton;
    public Image iconImage;
    public Text nameText;

    FriendInfo mFInfo;

    void Start()
    {
        iconButton.onClick.AddListener(OnClick);
    }

    public override void UpdateItemView(object data)
    {
        // The data must be a FriendInfo, or the cast throws.
        mFInfo = (FriendInfo)data;
        // An empty friendID leaves the previous name in place on a recycled cell.
        if (!string.IsNullOrEmpty(mFInfo.friendID)) {
            nameText.text = mFInfo.friendName;
        }
        if (!string.IsNullOrEmpty(mFInfo.friendIcon)) {
            // The icon is hidden until the texture loads. The sprite then covers the whole
            // texture, with a centred pivot.
            iconImage.enabled = false;
            //赋予物品头像
            ResourceUtil.AsynLoadObject(this, mFInfo.friendIcon, delegate(UnityEngine.Object texture) {
                Texture2D newt = texture as Texture2D;
                Sprite sp = Sprite.Create(newt, new Rect(0, 0, newt.width, newt.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = sp;
                iconImage.enabled = true;
            });
        }
        // State 2 greys out the icon. Other states restore the normal colour for recycled items.
        if(mFInfo.state == 2)
        {
            Color color = Color.grey;
            iconImage.color = color;
        }
        else
        {
            iconImage.color = Color.white;
        }
    }

    private void OnClick()
    {
        // Cells with an empty friendID send no request.
        if (!string.IsNullOrEmpty(mFInfo.friendID))
        {
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestEquipedEquipInfo(mFInfo.friendID);
        }
    }
}
