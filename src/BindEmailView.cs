/*
 * Dialog that sends typed text as a "bdem" command through SembleNotifyProxy and then hands its
 * GameObject to UIManager.Enqueue with PrefabPath; empty input shows a localized float tip
 * instead.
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
        // The same Enqueue call ends a successful submit.
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void SureButton()
    {
        // Whitespace-only text passes this check and is sent.
        if (!string.IsNullOrEmpty(inpuText.text))
        {
            // The typed address goes with the command.
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(string.Format("bdem {0}", inpuText.text));
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText13"]);
        }
    }

}
