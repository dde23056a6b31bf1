using UnityEngine;

/// <summary>
/// Explicit values keep each reaction stable even if members are reordered, and zero means no hit
/// reaction.
/// </summary>
public enum HURT_TYPE
{
    /// <summary>
    /// 没有伤血
    /// </summary>
    TYPE_HURT_NONE = 0,
    /// <summary>
    /// 普通的
    /// </summary>
    TYPE_HURT_NORMAL = 1,
    /// <summary>
    /// 眩晕
    /// </summary>
    TYPE_HURT_DIZZINESS = 2,
    /// <summary>
    /// 浮空
    /// </summary>
    TYPE_HURT_FLY = 3  
}
