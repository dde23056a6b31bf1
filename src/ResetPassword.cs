/*
 * A Unity panel for resetting a password: Start wires the cancel and confirm buttons and sets a
 * localized title. Confirming with non-empty text sends a "czpw" command through
 * SembleNotifyProxy, and if msg reports success it raises a tip event and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetPassword : MonoBehaviour
{
    /// <summary>
    /// Passed with this gameObject to UIManager.Instance.Enqueue whenever the panel closes.
    /// </summary>
    public const string PrefabPath = "Prefabs/Communication/ResetPassword";

    public InputField inpuText;
    public Button cnacleButton;
    public Button sureButton;

    public UserSetLevelMsg msg;

    public Text title;
    void Start()
    {
        cnacleButton.onClick.AddListener(CancleButton);
        sureButton.onClick.AddListener(SureButton);

        title.text = Localization.Instance["restPasswordText"];
    }

    private void CancleButton()
    {
        UIManager.Instance.Enqueue(PrefabPath,gameObject);
    }

    private void SureButton()
    {
         if (!string.IsNullOrEmpty(inpuText.text))
        {
            // The command carries the typed password.
            string cmd = string.Format("czpw {0}", inpuText.text);
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(cmd);
            
            if (msg.Succeed)
            {
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_RESET_PASSWORD_TIP_EVENT, null);
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
            }
        }else
        {
            // Empty input sends no command and leaves the panel open.
            ViewUtil.ShowFloatTip (Localization.Instance["floatText14"]);
        }
    }
}
