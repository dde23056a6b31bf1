/*
 * One row in the crafting skill list. UpdateItemView shows the name, learn state, cost or cooldown
 * text, icon and grade image of a ForgeSkill, and the button asks for that skill's detail through
 * its look command.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ForgeSkillItem : UIMultiScrollIndex
{
    public Image iconImage;
    public Text nameText;
    public Image gradeImage;
    public Text stateText;
    public Text descText;
    public Button operateButton;
    private ForgeSkill skillInfo;
    public bool isShowing = false;
    public TextTwoColor twoColor;

    /// <summary>
    /// Static, so every row shares it; it holds the last look command sent from any row.
    /// </summary>
    static string lastCommand = null;
    private void Start()
    {
        operateButton.onClick.AddListener(LookSkillInfo);
    }

    void LookSkillInfo()
    {
        SoundManager.Instance.playTouchButtonSound();

        // Clicking the same skill again sends nothing; choosing another skill sends its command
        // and makes it the new last command. ForgeView.Init sends its first request without going
        // through here, so that request does not set this value.
        if (lastCommand == null || !skillInfo.lookCommand.Command.Equals(lastCommand))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(skillInfo.lookCommand.Command);
            lastCommand = skillInfo.lookCommand.Command;
        }
    }


    public override void UpdateItemView(object data)
    {
        skillInfo = (ForgeSkill)data;
        nameText.text = skillInfo.skillName;
		NumberStringTranslateUtil.SetNameTwoColor (twoColor, skillInfo.gradeNum);
        SkillDataType(skillInfo);
		// Only state 1 shows the description. A reused cell turns it back on for state 1.
		if (skillInfo.skillState != 1) 
		{
			descText.enabled = false;
		}
		else
		{
			descText.enabled = true;
		}
        // Uses the make cost if it has text; a null or empty cost falls back to the cool time
        // text.
        descText.text = string.IsNullOrEmpty(skillInfo.makeSpend) ? skillInfo.coolTime : skillInfo.makeSpend;
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, skillInfo.iconPath, (texture) =>
        {
            Texture2D _texture = texture as Texture2D;
            Sprite _image = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = _image;
            iconImage.enabled = true;
        });
        gradeImage.enabled = false;

        // For grade zero no load starts, so the grade image stays disabled from the line above.
        if(skillInfo.gradeNum != 0)
        {
            ResourceUtil.AsynLoadObject(this, skillInfo.grade, (texture) =>
				{
					Texture2D _texture = texture as Texture2D;
					Sprite _image = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
					gradeImage.sprite = _image;
					gradeImage.enabled = true;
				});
        }
    }
    public void SkillDataType(ForgeSkill skillInfo)
    {
        // States 1 to 3 each get their own colour. Any other state leaves the previous text, which
        // on a reused row belongs to another skill.
        switch (skillInfo.skillState)
        {
            case 1:
                stateText.text = string.Format("<color=#ffd06a>{0}</color>", "(" + Localization.Instance["learn1"] + ")");
                break;
            case 2:
                stateText.text = string.Format("<color=#552b0c>{0}</color> ", "(" + Localization.Instance["learn2"] + ")");
                break;
            case 3:
                stateText.text = string.Format("<color=#A0D36E>{0}</color>", "(" + Localization.Instance["learn3"] + ")");
                break;
        }
    }
}
