/*
 * Registration form. It validates account and password lengths and calls AccountManager.Register.
 * Through the ToAuth2 callback it then either authenticates, requests the server list and loads
 * the selection scene, or shows the returned text as a tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegInputView : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/LoginViews/RegInputView";
    public InputField accountField;
    public InputField passwordField;
    public Button makeSureButton;
    public Button cancleButton;
    //服务器
    public Text serverName;

    void Start()
    {
        makeSureButton.onClick.AddListener(Register);
        cancleButton.onClick.AddListener(Cancle);
    }

    private void Register()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Accepted lengths are 4 to 8 characters for both fields. For example, "abc" shows a tip,
        // while a 9-character entry or an empty field returns with no message.
        if (accountField.text == string.Empty || passwordField.text == string.Empty)
        {
            return;
        }
        if (accountField.text.Length < 4)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["accountText"]);
            return;
        }
        if (passwordField.text.Length < 4)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["passwordText"]);
            return;
        }
        if (accountField.text.Length > 8 || passwordField.text.Length > 8)
        {
            return;
        }
        AccountManager.Instance.Register(accountField.text, passwordField.text, ToAuth2);
    }

    public void ToAuth2(string msg)
    {
        // A reply counts as success when it holds a double quote but no "message": key. Otherwise
        // the reply itself, whether error text or null, is shown as the tip.
        if (msg != null && msg.Contains("\"") && !msg.Contains("\"message\":"))
        {
            NetManager.Instance.GetTokenAndToAuth(msg);
            AccountManager.Instance.RequestServerList();
            LoadSceneUtil.LoadScene("2.Select");
            UIManager.Instance.Enqueue(PrefabPath, gameObject);
        }
        else
        {
            ViewUtil.ShowFloatTip(msg);
        }
    }

    void Cancle()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(string msg)
    {
        serverName.text = msg;
    }

}
