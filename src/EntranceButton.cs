/*
 * Drives a single entrance button with a red dot. The dot starts from ReminderManager.BossBtnisRed
 * and is then toggled by the boss red-point events. A click raises GAME_SHOW_ENTRANCE_VIEW_EVENT
 * with no payload.
 */
using UnityEngine.UI;

public class EntranceButton : MVCBehavior
{
    public Button entranceBtn;
    public Image redPoint;
    void Awake()
    {
        entranceBtn.onClick.AddListener(EntraAction);
        // The initial state is read once, in Awake. Afterwards only the two events change the dot.
        if (ReminderManager.BossBtnisRed)
            redPoint.enabled = true;
        else
            redPoint.enabled = false;
    }
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool flag = true;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_BOSS_RED_POINT:
                redPoint.enabled = true;
                break;
            case GameEventType.GAME_HIDE_BOSS_RED_POINT:
                redPoint.enabled = false;
                break;
            default:
                flag = false;
                break;
        }
        return flag;
    }
    void EntraAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ENTRANCE_VIEW_EVENT, null);
    }
}
