/*
 * Groups a gem color type with three public string fields for the gem's ground, icon and
 * description.
 */
using UnityEngine;


public class GemInfo
{
    public EquipGemData.GemColorType colorType;
    public string gemGround;
    public string gemIcon;
    public string gemDesc;


    public GemInfo(EquipGemData.GemColorType type, string grade)
    {

    }
}
