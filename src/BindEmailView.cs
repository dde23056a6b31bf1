/*
 * Confirm/cancel dialog for binding an email. Cancel hands the view back to UIManager. Confirm,
 * when the input field has text, sends a command through SembleNotifyProxy and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindEmailView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/BindEmailView";
    public InputField inpuText;
    public Button cnacleButton;
    public Button sureButton;
    public Text title;
    void Start()
    {
        cnacleButton.onClick.AddListener(CancleButton);
        sureButton.onClick.AddListener(SureButton);
        title.text = Localization.Instance["bindEmailText"];
    }

    void CancleButton()
    {
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void SureButton()
    {
        // An empty or null field keeps the dialog open and shows the localized floatText13 tip
        // instead.
        if (!string.IsNullOrEmpty(inpuText.text))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("bdem 1");
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText13"]);
        }
    }

}
