/*
 * Pet list panel. Init hands each pet slot the matching entry of a PetListViewMsg, and the dismiss
 * button sends the 'qiansan' request. A GAME_REFRESH_WEAREQUIP_EVENT sends 'lc' with the user's
 * unique ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetListView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/PetListView";

    public PetItem[] pets;

    private PetListViewMsg mPetMsg;
    public Button dissMissBtn;
    public Button reCallBtn;

    public Button closeBtn;

    public Text goldText;

    public Text diamondText;

    public Text mojingText;

    /// <summary>
    /// Returns true only for the event it handles, so other event types report as not consumed.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool dispose = true;

        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_WEAREQUIP_EVENT:
                NetManager.Instance.SendBusinessContent(string.Format("lc {0}", UserData.Instance.UserUniqueID), true);
                break;
            default:
                dispose = false;
                break;
        }

        return dispose;
    }

    // Use this for initialization
    void Start()
    {
        dissMissBtn.onClick.AddListener(DissMissBtnAction);
    }

    void DissMissBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        NetManager.Instance.SendBusinessContent("qiansan", true);
    }

    public void Init(PetListViewMsg msg)
    {
        mPetMsg = msg;
        // The loop runs once per slot, so msg.petInfo needs at least as many entries as there are
        // pets; PetListViewMsg always gives it five.
        for (int i = 0; i < pets.Length; i++)
        {

            pets[i].Init(msg.petInfo[i]);
        }

    }
}
