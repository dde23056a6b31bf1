/*
 * Fills a list with fifty default SampleInfo items and passes it to the UIMultiScroller on the
 * same GameObject, which Awake fetches before Start uses it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SampleScroll : MonoBehaviour
{
    UIMultiScroller multiScroller;

    private void Awake()
    {
        multiScroller = GetComponent<UIMultiScroller>();
    }

	List<SampleInfo> dataList = new List<SampleInfo>();

    void Start()
    {
        for (int i = 0; i < 50; i++)
        {
            dataList.Add(new SampleInfo());
        }
        ShowInfo();
    }

    void ShowInfo()
    {
        // The order is clear, then set the count, then Init, then supply the items.
        multiScroller.Clear();
        multiScroller.DataCount = dataList.Count;
        multiScroller.Init();
        multiScroller.UpdateListItem(dataList);
    }
}
