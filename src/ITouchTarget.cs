using UnityEngine;

public interface ITouchTarget
{
    /// <summary>
    /// Implementers show their own target icon when touched, and NpcID gives the identifier of the
    /// touched object.
    /// </summary>
    void ShowTargetIcon();

    /// <summary>
    /// 获取NpcId
    /// </summary>
    string NpcID { get; }
}
