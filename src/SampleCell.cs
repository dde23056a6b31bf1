/*
 * Scroller cell that only logs the SampleInfo it is given.
 */
using UnityEngine;

public class SampleCell : UIMultiScrollIndex
{
    public override void UpdateItemView(object data)
    {
        Debug.Log(((SampleInfo)data).ToString());
    }
}
