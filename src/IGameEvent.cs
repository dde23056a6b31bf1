/*
 * Contract for named handlers receiving a GameEventType plus an untyped payload.
 */
using UnityEngine;

public interface IGameEvent
{
    bool HandleEvent(GameEventType eventtype, object data);

    /// <summary>
    /// 获取名字
    /// </summary>
    string Name { get; }
}
