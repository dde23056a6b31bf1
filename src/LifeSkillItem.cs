/*
 * One scroller row for a life skill. The scroller passes a LifeSkillInfo to UpdateItemView, which
 * sets the texts and starts an async icon load. Pressing the row sends that skill's look command.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LifeSkillItem : UIMultiScrollIndex
{
    public Image iconImage;

    public Text levelText;

    public Text nameText;

    public Button operateButton;

    /// <summary>
    /// Replaced on every UpdateItemView, so a recycled row always acts on the skill it currently
    /// shows.
    /// </summary>
    private LifeSkillInfo skillInfo;

    public bool isShowing;

    private void Start()
    {
        this.operateButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.LookSkillInfo));
    }

    private void LookSkillInfo()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(this.skillInfo.LookCommand.Command);
    }

    public override void UpdateItemView(object data)
    {
        this.skillInfo = (LifeSkillInfo)data;
        // The icon stays hidden until the async load finishes, so a recycled row does not show the
        // previous skill's icon meanwhile.
        this.iconImage.enabled = false;
        this.nameText.text = this.skillInfo.SkillName;
        // Localized label, a colon, then the level; for example "L" and 5 give "L:5".
        this.levelText.text = Localization.Instance["needLevel"]+":"+this.skillInfo.SkillLevel;
        // The callback wraps the whole texture in a sprite with a centered pivot and only then
        // shows the image.
        ResourceUtil.AsynLoadObject(this, this.skillInfo.IconPath, delegate (UnityEngine.Object texture)
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.iconImage.sprite = sprite;
            this.iconImage.enabled = true;
        });
    }
}
