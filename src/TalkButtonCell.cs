/*
 * Scroller row for one NPC command: it shows the command's title and sends its command string
 * through SembleNotifyProxy when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkButtonCell : UIMultiScrollIndex
{
    public Text titleText;
    public Button titleButton;
    CommandInfo cInfo;

    void Awake()
    {
        titleButton.onClick.AddListener(TitleAction);
    }

    void TitleAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(cInfo.Command);
    }

    public override void UpdateItemView(object data)
    {
        // The data must be a CommandInfo, since the cast throws on any other type.
        cInfo = (CommandInfo)data;
        titleText.text = cInfo.CmdTitle;
    }
}
