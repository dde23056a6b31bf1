/// <summary>
/// Socket-level codes are separate from NetMessageType; the same number can mean different things
/// in the two enums.
/// </summary>
public enum NetSocketMessageType
{
    /// <summary>
    /// 服务器
    /// </summary>
    MSG_CONNECTED_CALLBACK_RET = 0,
    
    //请求
    SERVER_START = 8192,
    MSG_REPORT_PLAYER_ENTER_ROOM_ID = 8448,
    MSG_REPORT_PLAYER_MOVE_ID = 8449,
    /// <summary>
    /// Notifications use small values (257 to 260) while reports start at 8448, so the two
    /// directions do not overlap.
    /// </summary>
    MSG_NOTIFY_PLAYER_MOVE_ID = 257, //别人移动

    MSG_REPORT_PLAYER_EXIT_ROOM_ID = 8450, //退出房间
    MSG_NOTIFY_PLAYER_EXIT_ROOM_ID = 259, //别人离开

    MSG_NOTIFY_PLAYER_ENTER_ROOM_ID = 260, //别人进入房间
}
