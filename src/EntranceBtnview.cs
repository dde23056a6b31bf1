/*
 * Shows a row of entrance buttons, each with a red-dot marker. Labels come from Localization,
 * keyed by TitleType names. Red dots start from ReminderManager on each enable and are then
 * switched on or off by events. Clicks send a business-content string through NetManager.
 */
using UnityEngine.UI;

public class EntranceBtnview : MVCBehavior {
    public const string PrefabPath = @"Prefabs/Communication/EntranceBtnview";


    /// <summary>
    /// Member names serve as localization keys by position: button i gets the label for
    /// ((TitleType)i).ToString().
    /// </summary>
    public enum TitleType
    {
        privateText,
        auc,
        emailtext,
        aub,
        ranktext,
        Achievetext,
        aua,
        aus,
        all
    }



    public Button closeBtn;
    public Button[] Btns = new Button[8];
    public Image[] Points = new Image[8];

    void Awake() {
        closeBtn.onClick.AddListener(Close);
        for (int i = 0; i < Btns.Length; i++) {
            // The loop variable is copied so that each listener captures its own index. Capturing
            // i directly would give every button the value i has after the loop ends.
            int index = i;
            Btns[i].onClick.AddListener(() => OnClick(index));
        }
    }

    void Close() {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    void Start() {
        for (int i = 0;i < Btns.Length;i++)
            Btns[i].GetComponentInChildren<Text>().text = Localization.Instance[((TitleType)i).ToString()];
    }

    protected override void OnEnable() {
        base.OnEnable();
        // Red dots are rebuilt from ReminderManager each time the panel is enabled, so changes
        // made while it was hidden are picked up.
        for (int i = 0;i < Btns.Length;i++) {
            if (ReminderManager.BtnisRed(i))
                Points[i].enabled = true;
            else
                Points[i].enabled = false;
        }
    }

    void OnClick(int i) {
        SoundManager.Instance.playTouchButtonSound();
        // Button 4 sends a fixed string. Every other index sends the name of the redPointType
        // member with that index. Button 0 also clears the private-chat flag on ChatProxy first.
        if (i == 4)
            NetManager.Instance.SendBusinessContent("ckph level ", true);
        else if (i == 0) {
            ProxyManager.Instance.RetrieveProxy<ChatProxy>().isPrivateChatnotFriendList = false;
            NetManager.Instance.SendBusinessContent(((redPointType)i).ToString(), true);
        } else
            NetManager.Instance.SendBusinessContent(((redPointType)i).ToString(), true);
    }

    public override bool HandleEvent(GameEventType eventtype, object data) {
        bool flag = true;
        switch (eventtype) {
            case GameEventType.GAME_SHOW_SOMEONE_RED_POINT:
                ShowRedPoint(data as UIRedPointMsg);
                break;
            case GameEventType.GAME_HIDE_SOMEONE_RED_POINT:
                // The hide payload must be a boxed int. Unboxing null or any other type throws
                // here.
                HideRedPoint((int)data);
                break;
            default:
                flag = false;
                break;
        }
        return flag;
    }

    /// <summary>
    /// msg.redType is used directly as an index into Points.
    /// </summary>
    private void ShowRedPoint(UIRedPointMsg msg) {
        Points[msg.redType].enabled = true;
    }

    private void HideRedPoint(int type) {
        Points[type].enabled = false;
    }
}
