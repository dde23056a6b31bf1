/*
 * A scroller row for one quick option. UpdateItemView sets the option, loads its icon and decides
 * the highlight from the parent SetQuickKeyView's current key and the showHight flag. A tap sends
 * two messages up the hierarchy, raises the quick-key refresh event and highlights this row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OptionGoodsItem : UIMultiScrollIndex
{
    private QuickOptionInfo optionInfo;

    public Image iconImage;

    public Image hightImage;

    public Button iconButton;

    public bool showHight;
    private void Awake()
    {
        this.iconButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.TouchAction));
    }

    private void TouchAction()
    {
        // SendMessageUpwards calls a method with this name on this object and its ancestors. With
        // the default options it logs an error if none has one.
        base.SendMessageUpwards("ShowChoosedOption", this.optionInfo);
        base.SendMessageUpwards("ReceiveMessage1", true);
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_QUICK_VIEW_KEYS_EVENT, null);
        this.hightImage.enabled = true;
    }

    public void HiddenHight()
    {
        this.hightImage.enabled = false;
    }

    public void ShowHight()
    {
        this.hightImage.enabled = true;
    }

    public override void UpdateItemView(object data)
    {
        // Rows are recycled, so the highlight and icon are reset before the new option is shown.
        this.hightImage.enabled = false;
        this.iconImage.enabled = false;
        this.optionInfo = (QuickOptionInfo)data;
        // Looked up before the load so the highlight check below can compare against its current
        // key.
        SetQuickKeyView componentInParent = base.GetComponentInParent<SetQuickKeyView>();
        ResourceUtil.AsynLoadObject(this, this.optionInfo.iconPath, delegate (UnityEngine.Object texture)
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.iconImage.sprite = sprite;
            this.iconImage.enabled = true;
        });
        // Highlighted when the parent's current key ID equals this option's ID.
        if (componentInParent.currentPos.keyID == this.optionInfo.optionID)
        {
            this.hightImage.enabled = true;
        }
        // With showHight set, the option at index position 0 is highlighted as well.
        if (this.showHight && this.optionInfo.indexPos == 0)
        {
            this.hightImage.enabled = true;
        }
    }
}
