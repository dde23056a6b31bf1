/*
 * Shows a description and image for difficulty level 0, 1 or 2, and the confirm button sends a
 * "sglv" command for that level. Closing hands the object back to the UI pool under PrefabPath.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTip : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/LevelTip";
    public Button sureButton;
    public Button closeBtn;
    public Text descText;

    public Image[] images;

    int num = 0;

    void Start()
    {
        sureButton.onClick.AddListener(SureButton);
        closeBtn.onClick.AddListener(closeBtnAction);

        sureButton.GetComponentInChildren<Text>().text = Localization.Instance["Makesure"];
    }

    /// <summary>
    /// Stores the level for SureButton and re-enables confirm, because SureButton disables it after
    /// each send.
    /// </summary>
    public void Init(int level)
    {
        num = level;
        sureButton.interactable = true;
        LevelDescText(level);
    }

    public void RetInit(UserSetLevelMsg msg)
    {
        descText.text = msg.levelDesc;
    }

    private void SureButton()
    {
        // The command carries num + 1, so Init(0) sends "sglv 1" and Init(2) sends "sglv 3"; the
        // button stays disabled until the next Init.
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("sglv " + (num + 1));
        sureButton.interactable = false;
    }

    private void closeBtnAction()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    private void LevelDescText(int num)
    {
        // Levels outside 0 to 2 change neither the text nor any image.
        switch (num)
        {
            case 0:
                descText.text = Localization.Instance["ordinaryDesc"];
                images[0].enabled = true;
                break;
            case 1:
                descText.text = Localization.Instance["nightMareDesc"];
                images[1].enabled = true;
                break;
            case 2:
                descText.text = Localization.Instance["hellDesc"];
                images[2].enabled = true;
                break;

        }
    }
}
