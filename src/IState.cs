using UnityEngine;

public interface IState
{
    /// <summary>
    /// 进入状态
    /// </summary>
    void Enter();

    /// <summary>
    /// 离开状态
    /// </summary>
    void Exit();

    /// <summary>
    /// 更新状态
    /// </summary>
    void Update();

    /// <summary>
    /// 是否能够转换状态
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    bool CanSwitch(object param);
}
