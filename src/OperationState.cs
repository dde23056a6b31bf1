/// <summary>
/// 玩家操作锁状态
/// </summary>
public enum OperationState
{
    /// <summary>
    /// The values rise as more actions are locked; 0 means nothing is locked.
    /// </summary>
    NULL = 0,
    CantMoveState = 1,  //不可移动
    CantOperationState = 2,    //不可操作
    CantMoveCantOperationState = 3, //不可移动，不可操作
    CantMoveCantOperationCantRotation = 4, //不可移动，不可操作,不可转向
}
