/*
 * Copies one life skill's name, level, description and text into the panel, and sets the
 * experience bar's fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeSkillDetailView : MonoBehaviour
{
    public Text skillName;

    public Text skillLevel;

    public Text descTitle;

    public Image percentImage;

    public Text originText;

    public void Init(LifeSkillDetailMsg msg)
    {
        this.skillName.text = msg.skillName;
        this.skillLevel.text = msg.skillLevel;
        this.descTitle.text = msg.functionDesc;
        // The fill is currentExp divided by nextExp, and Unity clamps fillAmount into 0..1.
        this.percentImage.fillAmount = msg.currentExp / msg.nextExp;
        this.originText.text = msg.skillDescContent;
    }
}
