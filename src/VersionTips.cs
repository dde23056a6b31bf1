using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The system tip on the login screen: a new version to update to (with the forced update
/// version), or the text of a server state that refuses logins. Closed with its button.
/// </summary>
public class VersionTips : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/SystemTips";
    public Text contentText;
    public Button sureButton;

    void Awake()
    {
        sureButton.onClick.AddListener(Close);
    }

    public void Init(TipMsg msg)
    {
        contentText.text = string.Format("{0}\n{1}", msg.RetDesc, msg.minVersion);
    }

    public void Init(string content)
    {
        contentText.text = content;
    }

    void Close()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
