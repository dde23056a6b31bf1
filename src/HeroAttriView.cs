/*
 * Shows a hero's job name and three rows of stars for attack, defense and life. ShowHeroAttri
 * stores the info and redraws, while AnimMidEvent redraws from the stored info, so ShowHeroAttri
 * must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroAttriView : MonoBehaviour
{
    public Text heroNameText;
    public Image[] attackStars;
    public Image[] defenseStars;
    public Image[] lifeStars;
    public Text defenseDesc;
    public Text attackDesc;
    public Text hpDesc;

    private PlayerHeroInfo pHeroInfo;

    private Animator attriAnim;

    private bool firstShow = false;

    void Awake()
    {
        attriAnim = GetComponent<Animator>();
        defenseDesc.text = Localization.Instance["defenseDesc"];
        attackDesc.text = Localization.Instance["attackDesc"];
        hpDesc.text = Localization.Instance["hpDesc"];
    }

    public void ShowHeroAttri(PlayerHeroInfo info)
    {
        pHeroInfo = info;
        ShowHeroInfo();
    }

    public void AnimMidEvent()
    {
        ShowHeroInfo();
    }

    /// <summary>
    /// Every star is hidden first, then the first AttackStar, DefenseStar and LifeStar images of
    /// each row are shown; AttackStar 3, for example, lights indices 0 to 2. Each count must not
    /// exceed its array's length.
    /// </summary>
    void ShowHeroInfo()
    {
        heroNameText.text = pHeroInfo.Job;
        for (int i = 0; i < attackStars.Length; i++)
        {
            attackStars[i].enabled = false;
        }
        for (int i = 0; i < defenseStars.Length; i++)
        {
            defenseStars[i].enabled = false;
        }
        for (int i = 0; i < lifeStars.Length; i++)
        {
            lifeStars[i].enabled = false;
        }

        for (int i = 0; i < pHeroInfo.AttackStar; i++)
        {
            attackStars[i].enabled = true;
        }

        for (int i = 0; i < pHeroInfo.DefenseStar; i++)
        {
            defenseStars[i].enabled = true;
        }

        for (int i = 0; i < pHeroInfo.LifeStar; i++)
        {
            lifeStars[i].enabled = true;
        }
    }
}
