using UnityEngine;

/// <summary>
/// Without explicit values New is 0 and Old is 1, so reordering the members would swap what stored
/// values mean.
/// </summary>
[System.Serializable]
public enum LoginType
{
    /// <summary>
    /// 0表示新用户
    /// </summary>
    New,
    /// <summary>
    /// 1表示老用户
    /// </summary>
    Old
}
