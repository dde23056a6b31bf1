/*
 * Confirm/cancel dialog for changing the account. Cancel and a successful confirm both return the
 * view to UIManager, and a successful confirm also sends a command through SembleNotifyProxy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeAccountView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/ChangeAccount";
    public InputField accountText;
    public InputField passwordText;
    public Button cnacleButton;
    public Button sureButton;
    public Text title;
    void Start()
    {
        cnacleButton.onClick.AddListener(CancleButton);
        sureButton.onClick.AddListener(SureButton);
        title.text = Localization.Instance["changeAccountText"];
    }

    void CancleButton()
    {
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void SureButton()
    {
        // Only the account field is checked here; when it is empty the dialog stays open and shows
        // the localized floatText14 tip.
        if (!string.IsNullOrEmpty(accountText.text))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("cgpw 1");
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText14"]);
        }
    }
}
