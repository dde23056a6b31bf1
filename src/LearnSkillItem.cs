/*
 * Renders one row of the learnable-skill list. UpdateItemView receives a ShowSkillInfo from the
 * scroll list and looks up the skill's data by ID for its name, description and icon. Whether a
 * learn command is present switches the row between the learnable and already-learned display.
 * Clicking learn sends the stored command through the player state proxy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LearnSkillItem : UIMultiScrollIndex {

    public RectTransform iconbk;
    public RectTransform content;
    public Image skillIcon;
    public Text skillNameText;
    public Text descText;
    public Button learnButton;
    public Text learnStateText;
    public Image goldImage;
    public Text goldText;

    private ShowSkillInfo myskillInfo;

    void Awake()
    {
        learnButton.onClick.AddListener(LearnAction);
    }

    void Start ()
    {
        // Content width is the row width minus the icon background width, and its height is kept;
        // for example, a 600-wide row with a 120-wide icon background gives content 480 wide.
        content.sizeDelta = new Vector2(this.transform.GetComponent<RectTransform>().rect.width - iconbk.rect.width, content.sizeDelta.y);
    }

    void LearnAction()
    {
        // Uses the info from the latest UpdateItemView, so a reused row sends the command for the
        // skill it currently shows.
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestLearnSkillInfo(myskillInfo.learnCommand.Command);
    }

    public override void UpdateItemView(object dt)
    {
        myskillInfo = (ShowSkillInfo)dt;

        var skillinfo = DataManager.Instance.RetriveSkillByID(myskillInfo.skillID);

        skillNameText.text = skillinfo.skillName;

        descText.text = skillinfo.skillDesc;

        // A present learn command enables the button and shows the cost with its gold icon;
        // without one, the button is disabled and the cost is cleared.
        if(myskillInfo.learnCommand != null)
        {
            learnButton.enabled = true;
            learnStateText.text = Localization.Instance["learn1"];
            goldImage.enabled = true;
            goldText.text = myskillInfo.learnSpend;
        }
        else
        {
            learnButton.enabled = false;
            learnStateText.text = Localization.Instance["learn3"];
            goldImage.enabled = false;
            goldText.text = string.Empty;
        }

        // The icon is hidden until the new texture arrives, so a reused row does not keep showing
        // the previous skill's icon.
        skillIcon.enabled = false;
        ResourceUtil.AsynLoadObject(this, skillinfo.iconPath, delegate(UnityEngine.Object texture)
        {
            Texture2D icon = texture as Texture2D;
            Sprite thisSprite = Sprite.Create(icon, new Rect(0, 0, icon.width, icon.height), new Vector2(0.5f, 0.5f));
            skillIcon.sprite = thisSprite;
            skillIcon.enabled = true;
        });
    }
}
