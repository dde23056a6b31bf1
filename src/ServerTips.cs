using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The server's notice: its text and the latest version, closed with its button.
/// </summary>
public class ServerTips : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/ServerTips";
    public Text contentText;
    public Text versionText;
    public Button closeButton;

    void Awake()
    {
        closeButton.onClick.AddListener(Close);
    }

    public void Init(TipMsg msg)
    {
        contentText.text = msg.RetDesc;
        versionText.text = msg.version;
    }

    void Close()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
