using UnityEngine;

/// <summary>
/// Base of a list row of a UIMultiScroller: the scroller gives it its Index in the list and calls
/// UpdateItemView with its item.
/// </summary>
public class UIMultiScrollIndex : MonoBehaviour
{
    public int Index { get; set; }

    public virtual void UpdateItemView(object data)
    {
    }
}
