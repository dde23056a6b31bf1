/*
 * Skill entry in a multi-scroller. UpdateItemView clears the highlight, stores the info, shows the
 * description and loads the icon asynchronously; clicking sends the skill's command. SetHight
 * shows the highlight and disables the button, so a highlighted skill can't be clicked until
 * HiddenHight or a new UpdateItemView.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillIntroItem : UIMultiScrollIndex
{
    public GameObject hightImage;
    public Button iconButton;
    public Text heightText;
    public Image iconImage;



    public SkillIntroInfo optionInfo { get; private set; }

    void Awake()
    {
        iconButton.onClick.AddListener(TouchAction);
    }

    private void TouchAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(optionInfo.skillCommand);
    }

    public void HiddenHight()
    {
        hightImage.SetActive(false);
        iconButton.enabled = true;
    }

    public void SetHight()
    {
        hightImage.SetActive(true);
        iconButton.enabled = false;
    }
    public override void UpdateItemView(object data)
    {
        hightImage.SetActive(false);
        iconButton.enabled = true;
        optionInfo = (SkillIntroInfo)data;
        heightText.text = optionInfo.skillDesc;
        // The icon stays hidden until its texture has loaded.
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, optionInfo.iconPath, (texture) =>
        {
            Texture2D t2D = texture as Texture2D;
            Sprite s = Sprite.Create(t2D, new Rect(0, 0, t2D.width, t2D.height), new Vector2(.5f, .5f));
            iconImage.sprite = s;
            iconImage.enabled = true;

        });


    }
}
