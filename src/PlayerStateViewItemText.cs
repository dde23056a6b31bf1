/*
 * Fills the static labels of a player state view with localized text once, in Start. Each Text
 * field is assigned in the Inspector and receives Localization.Instance's string for a fixed key.
 * Every field must be assigned: an empty one throws at its line in Start and leaves the labels
 * after it unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStateViewItemText : MonoBehaviour
{

    /// <summary>
    /// The keys for these six labels are the field names themselves, including killedTex.
    /// </summary>
    public Text lifeText;
    public Text powerText;
    public Text energyText;
    public Text fiendishText;
    public Text killText;
    public Text killedTex;

    /// <summary>
    /// Set from the keys chuanjia and renxing, without the Text suffix.
    /// </summary>
    public Text chuanjiaText;
    public Text renxingText;

    /// <summary>
    /// Keys are these field names without the Text suffix.
    /// </summary>
    public Text wuligongjiText;
    public Text wulifangyuText;
    public Text mofagongjiText;
    public Text mofafangyuText;

    /// <summary>
    /// The first four take keys ending in Desc, such as liliangDesc; the fields from zhaojiaText
    /// through touqufaliText use their full field names as keys.
    /// </summary>
    public Text liliangText;
    public Text minjieText;
    public Text zhiliText;
    public Text nailiText;
    public Text zhaojiaText;
    public Text mingzhongText;
    public Text duoshanText;
    public Text baojiText;
    public Text fangyuLevelText;
    public Text yasuidajiText;
    public Text zhimingyijiText;
    public Text touqushengmingText;
    public Text touqufaliText;

    /// <summary>
    /// Keyed by their full field names.
    /// </summary>
    public Text shengminghuifuText;
    public Text falihuifuText;

    /// <summary>
    /// Keyed by their full field names, as are ewaijinqianText, relifeText and remofaText below.
    /// </summary>
    public Text suijishanghaiText;
    public Text diaoluojilvText;

    public Text ewaijinqianText;
    public Text relifeText;
    public Text remofaText;
    /// <summary>
    /// These four use their field names as keys, except poisoningdamag, which reads the key
    /// poisoningdamage.
    /// </summary>
    public Text frozendamage;
    public Text poisoningdamag;
    public Text frozenresistance;
    public Text poisoningresistance;

    /// <summary>
    /// Keyed by their full field names.
    /// </summary>
    public Text shiwuBuffText;
    public Text yaojiBuffText;
    public Text propBuffText;
    public Text messageText;

    /// <summary>
    /// Keyed by their full field names.
    /// </summary>
    public Text specialAttriText;
    public Text combatAttriText;

    // Use this for initialization
    void Start()
    {
        lifeText.text = Localization.Instance["lifeText"];
        powerText.text = Localization.Instance["powerText"];
        energyText.text = Localization.Instance["energyText"];
        fiendishText.text = Localization.Instance["fiendishText"];
        killText.text = Localization.Instance["killText"];
        killedTex.text = Localization.Instance["killedTex"];
        chuanjiaText.text = Localization.Instance["chuanjia"];
        renxingText.text = Localization.Instance["renxing"];

        wuligongjiText.text = Localization.Instance["wuligongji"];
        wulifangyuText.text = Localization.Instance["wulifangyu"];
        mofagongjiText.text = Localization.Instance["mofagongji"];
        mofafangyuText.text = Localization.Instance["mofafangyu"];

        liliangText.text = Localization.Instance["liliangDesc"];
        minjieText.text = Localization.Instance["minjieDesc"];
        zhiliText.text = Localization.Instance["zhiliDesc"];
        nailiText.text = Localization.Instance["nailiDesc"];
        zhaojiaText.text = Localization.Instance["zhaojiaText"];
        mingzhongText.text = Localization.Instance["mingzhongText"];
        duoshanText.text = Localization.Instance["duoshanText"];
        baojiText.text = Localization.Instance["baojiText"];
        fangyuLevelText.text = Localization.Instance["fangyuLevelText"];
        yasuidajiText.text = Localization.Instance["yasuidajiText"];
        zhimingyijiText.text = Localization.Instance["zhimingyijiText"];
        touqushengmingText.text = Localization.Instance["touqushengmingText"];
        touqufaliText.text = Localization.Instance["touqufaliText"];
        shengminghuifuText.text = Localization.Instance["shengminghuifuText"];
        falihuifuText.text = Localization.Instance["falihuifuText"];
        suijishanghaiText.text = Localization.Instance["suijishanghaiText"];
        diaoluojilvText.text = Localization.Instance["diaoluojilvText"];
        ewaijinqianText.text = Localization.Instance["ewaijinqianText"];
        relifeText.text = Localization.Instance["relifeText"];
        remofaText.text = Localization.Instance["remofaText"];
        frozendamage.text = Localization.Instance["frozendamage"];
        poisoningdamag.text = Localization.Instance["poisoningdamage"];
        frozenresistance.text = Localization.Instance["frozenresistance"];
        poisoningresistance.text = Localization.Instance["poisoningresistance"];

        shiwuBuffText.text = Localization.Instance["shiwuBuffText"];
        yaojiBuffText.text = Localization.Instance["yaojiBuffText"];
        propBuffText.text = Localization.Instance["propBuffText"];

        messageText.text = Localization.Instance["messageText"];

        specialAttriText.text = Localization.Instance["specialAttriText"];
        combatAttriText.text = Localization.Instance["combatAttriText"];

    }
}
