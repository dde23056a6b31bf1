/*
 * Naming panel inside the NPC talk view. Init shows the message text, and Sure sends the message's
 * first command followed by the typed name. RefreshName asks SceneInfoProxy for an icon refresh
 * only if a name was sent since its last call.
 */
using UnityEngine;
using UnityEngine.UI;

public class NamedView : MonoBehaviour
{
    public Text descText;
    public InputField nameField;
    public Button makeSureButton;
    NpcTalkMsg talkMsg;

    bool isNamed;

    void Start()
    {
        makeSureButton.onClick.AddListener(Sure);
    }

    void Sure()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(string.Format("{0} {1}", talkMsg.cmdList[0].Command, nameField.text));
        isNamed = true;
    }

    public void Init(NpcTalkMsg msg)
    {
        talkMsg = msg;
        descText.text = msg.RetDesc;
    }

    public void RefreshName()
    {
        if (isNamed)
        {
            ProxyManager.Instance.RetrieveProxy<SceneInfoProxy>().RequestRefreshIconInfo();
        }
        // The flag clears on every call, so one submission triggers at most one refresh.
        isNamed = false;
    }
}
