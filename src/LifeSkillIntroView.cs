/*
 * Tab panel for life skills. The make and gather buttons each play a click sound, highlight their
 * tab and request that skill list from CommunicationProxy. The list and detail messages are passed
 * into the embedded MadeSkillView through InitSkillInfos and InitSkillDetailInfo. Enabling the
 * panel resets the highlight to the make tab without sending a request.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeSkillIntroView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/LifeSkillIntroView";
    public Text goldText;
    public Text diamondText;

    public Button madeButton;
    public GameObject madeImage;

    public Button gatherButton;
    public GameObject gatherImage;
    public MadeSkillView skillView;

    void Awake()
    {
        madeButton.onClick.AddListener(ChooseMadeSkill);
        gatherButton.onClick.AddListener(ChooseGatherSkill);
    }

    private void ChooseMadeSkill()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowCorrectOption(OperateType.MADE_TYPE);
        //请求制造
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestMakeSkillInfo();
    }

    private void ChooseGatherSkill()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowCorrectOption(OperateType.GATHER_TYPE);
        //请求采集
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestGatherSkillInfo();
    }

    private void ChooseForgeGem()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowCorrectOption(OperateType.FORGE_TYPE);
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().LookGemForgeInfo();
    }

    private void ChooseEquipGem()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowCorrectOption(OperateType.EQUIP_TYPE);
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestEquipGemListInfo();
    }

    void OnEnable()
    {
        ShowCorrectOption(OperateType.MADE_TYPE);
    }

    /// <summary>
    /// The active tab's button is disabled so it can't be pressed again while its image marks it.
    /// FORGE_TYPE or EQUIP_TYPE leave both buttons enabled and both images hidden.
    /// </summary>
    private void ShowCorrectOption(OperateType type)
    {
        madeButton.enabled = type != OperateType.MADE_TYPE;
        gatherButton.enabled = type != OperateType.GATHER_TYPE;

        gatherImage.gameObject.SetActive(type == OperateType.GATHER_TYPE);
        madeImage.gameObject.SetActive(type == OperateType.MADE_TYPE);
    }

    /// <summary>
    /// Shows the skill view and fills the currency texts from the list message. It then hands the
    /// list to MadeSkillView, which also requests details of the first skill.
    /// </summary>
    public void InitSkillInfos(LifeSkillGatherMadeMsg msg)
    {
        skillView.gameObject.SetActive(true);
        goldText.text = msg.goldNumber;
        diamondText.text = msg.diamondNumber;
        skillView.InitSkillInfos(msg);
    }

    public void InitSkillDetailInfo(IntroSkillDetailMsg msg)
    {
        skillView.gameObject.SetActive(true);
        skillView.InitSkillDetailInfo(msg);
    }

    private enum OperateType
    {
        MADE_TYPE,
        GATHER_TYPE,
        FORGE_TYPE,
        EQUIP_TYPE
    }
}
