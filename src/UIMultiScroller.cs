using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays a list out in rows made from its cell, one row an item, in the content of its ScrollRect.
/// The callers go Clear, DataCount, Init, then UpdateListItem.
/// </summary>
public class UIMultiScroller : MonoBehaviour
{
    /// <summary>
    /// The row that each item's row is copied from; it stays hidden itself.
    /// </summary>
    public GameObject itemCell;
    public float cellWidth = 100;
    public float cellHeight = 100;
    public Vector2 Spacing;

    public int DataCount { get; set; }

    private readonly List<UIMultiScrollIndex> rows = new List<UIMultiScrollIndex>();
    private ScrollRect scrollRect;

    void Awake()
    {
        itemCell.SetActive(false);
        scrollRect = GetComponent<ScrollRect>();
    }

    private Transform Content
    {
        get { return scrollRect != null && scrollRect.content != null ? scrollRect.content : transform; }
    }

    /// <summary>
    /// Makes DataCount rows, placed one after another along the scroll direction.
    /// </summary>
    public void Init()
    {
        bool horizontal = scrollRect != null && scrollRect.horizontal && !scrollRect.vertical;
        for (int i = 0; i < DataCount; i++)
        {
            GameObject row = Instantiate(itemCell, Content, false);
            row.name = itemCell.name + i;
            row.SetActive(true);
            RectTransform rt = row.GetComponent<RectTransform>();
            rt.anchoredPosition = horizontal ? new Vector2(i * (cellWidth + Spacing.x), 0) : new Vector2(0, -i * (cellHeight + Spacing.y));
            rows.Add(row.GetComponent<UIMultiScrollIndex>());
        }
    }

    /// <summary>
    /// Gives each row its index and its item.
    /// </summary>
    public void UpdateListItem<T>(List<T> list)
    {
        for (int i = 0; i < rows.Count && i < list.Count; i++)
        {
            rows[i].Index = i;
            rows[i].UpdateItemView(list[i]);
        }
    }

    public void Clear()
    {
        foreach (UIMultiScrollIndex row in rows)
        {
            if (row != null)
            {
                row.gameObject.SetActive(false);
                Destroy(row.gameObject);
            }
        }
        rows.Clear();
        DataCount = 0;
    }

    /// <summary>
    /// Scrolls to the last row.
    /// </summary>
    public void ShowToEnd()
    {
        if (scrollRect != null)
        {
            scrollRect.verticalNormalizedPosition = 0;
        }
    }
}
