using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A team invitation: accepting sends "zdjr inviterID", refusing "zdjj inviterID" (commands chosen
/// here); either closes the view.
/// </summary>
public class InviteView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/InviteView";

    public Text contentText;
    public Button acceptButton;
    public Button refuseButton;

    private InviteViewMsg mMsg;

    void Awake()
    {
        acceptButton.onClick.AddListener(() => Answer("zdjr "));
        refuseButton.onClick.AddListener(() => Answer("zdjj "));
    }

    public void Init(InviteViewMsg msg)
    {
        mMsg = msg;
        contentText.text = string.Format(Localization.Instance["inviteTeam"], msg.inviterName);
    }

    private void Answer(string cmd)
    {
        SoundManager.Instance.playTouchButtonSound();
        NetManager.Instance.SendBusinessContent(cmd + mMsg.inviterID, true);
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
