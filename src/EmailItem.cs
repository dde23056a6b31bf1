/*
 * Drives one mail row in the mail scroller. UpdateItemView shows a MailItemInfo's title and icon,
 * and the row's button sends that mail's lookcmd to the server. The id field lets the list view
 * match rows to detail replies.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 任务标题控制脚本
/// </summary>
public class EmailItem : UIMultiScrollIndex
{
    //任务详情
    public Image iconImage;
    public Text titleDesc;
    public Image warnimg;
    public Button operateButton;
    private MailItemInfo mailinfo;
    public Image hightImage;
    public string id;


    // Use this for initialization
    void Start()
    {
        operateButton.onClick.AddListener(LookSkillInfo);
    }

    void LookSkillInfo()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(mailinfo.lookcmd);
    }

    void ShowEmailhighImage()
    {
        // GetComponents reads only this GameObject's EmailItem components; any with a different id
        // lose their highlight.
        EmailItem[] emailItem = GetComponents<EmailItem>();
        for (int i = 0; i < emailItem.Length; i++)
        {
            Debug.LogWarning("id " + emailItem[i].name);
            Debug.LogWarning("id " + emailItem[i].id);
            if (!id.Equals(emailItem[i].id))
            {
                emailItem[i].hightImage.enabled = false;
            }
        }
    }

    public override void UpdateItemView(object data)
    {
        mailinfo = (MailItemInfo)data;
        id = mailinfo.id;
        titleDesc.text = mailinfo.title;
        iconImage.enabled = false;
        // The id at request time is captured, so a texture that arrives after the row was reused
        // for another mail is dropped. For example, a row moved from mail A to mail B ignores A's
        // late icon.
        string requestedId = id;
        ResourceUtil.AsynLoadObject(this, mailinfo.iconpath, (Object texture) =>
        {
            if (id != requestedId) return;
            Texture2D tempImg = texture as Texture2D;
            Sprite icon = Sprite.Create(tempImg, new Rect(0, 0, tempImg.width, tempImg.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = icon;
            iconImage.enabled = true;
           
        });
        warnimg.enabled = true;
    }

   
}
