/*
 * Keeps red-dot reminder counts: one count per reminder type in points, plus their sum in ACount,
 * both static and shared by every instance. HandleEvent turns show and hide game events into count
 * changes and re-broadcasts events so buttons can show or hide their dots. BossBtnisRed and
 * BtnisRed let UI code query the state directly. Type indices must be 0 to 7, the size of points.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 红点管理
/// </summary>
public class ReminderManager : MVCBehavior
{
    //各个类型的数量
    private static int[] points = new int[8] {0,0,0,0,0,0,0,0};

    //全局的数量
    private static int ACount = 0;

    void Awake()
    {

    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Returns true only for the two red-point events, telling the caller the event was
        // handled.
        bool isHand = true;
        switch (eventtype)
        {
            case GameEventType.GAME_MANAGE_SOMEONE_RED_POINT:
                {

                    ShowRedPoint(data as UIRedPointMsg);

                    break;
                }
            case GameEventType.GAME_MANAGE_HIDE_SOMEONE_RED_POINT:
                {
                    HideRedPoint((int)data);
                    break;
                }
            default:
                {
                    isHand = false;
                    break;
                }
        }
        return isHand;
    }

    //有单个红点显示
    void ShowRedPoint(UIRedPointMsg msg)
    {
        // Resetting first means a show replaces the type's count instead of adding to it. With
        // points[2] = 3 and ACount = 5, showing type 2 with count 4 gives ACount 2, then 6, and
        // points[2] = 4.
        ReSetOneType(msg.redType);

        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_BOSS_RED_POINT, null);        
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_SOMEONE_RED_POINT, msg);

        AddNum(msg.redType, msg.redCount);
    }

    //某个红点隐藏
    void HideRedPoint(int type)
    {
        //隐藏一个某个按钮上的红点
        if (ReduceNum(type) <= 0)
        {
            // Fires only once this type's count reaches zero; each hide removes a single unit.
            EventCenter.HandleGameEvent(GameEventType.GAME_HIDE_SOMEONE_RED_POINT, type);
        }
    }

    public static bool BossBtnisRed
    {
        get
        {
            if (ACount > 0)
                return true;
            return false;
        }
    }

    /// <summary>
    /// 某个按钮上是否有红点
    /// </summary>
    public static bool BtnisRed(int type)
    {
        if (points[type] > 0)
            return true;
        return false;
    }

    /// <summary>
    /// 重置某个类型的量，这个将会比较全局的数量
    /// </summary>
    public static void ReSetOneType(int type)
    {
        ACount -= points[type];
        points[type] = 0;
    }

    /// <summary>
    /// 添加量
    /// </summary>
    public static void AddNum(int type, int typeCount = 1)
    {
        ACount += typeCount;
        points[type] += typeCount;
    }

    public static int ReduceNum(int type , int typeCount = 1)
    {
        // Clamping stops a type from going negative: with points[1] = 1, ReduceNum(1, 3) removes
        // only 1.
        typeCount = Mathf.Min(typeCount, points[type]);
        ACount -= typeCount;
        points[type] -= typeCount;

        // ACount is floored at 0, and the boss-button hide event fires on every reduction that
        // leaves the total at zero, even if it already was zero.
        if (ACount <= 0)
        {
            ACount = 0;
            EventCenter.HandleGameEvent(GameEventType.GAME_HIDE_BOSS_RED_POINT, null);
        }

        return points[type];
    }
}
