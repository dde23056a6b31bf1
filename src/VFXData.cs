using UnityEngine;

/// <summary>
/// A skill effect: one row of the vfxdata table, tab-separated: id, prefab path, single target
/// (1 or 0), radius, normal attack (1 or 0), trigger time. currentPos is where it plays.
/// </summary>
public class VFXData
{
    public int VFXID;
    public string VFXPath;
    public bool isSingle;
    public float vialdRadius;
    public bool isNormalAttack;
    public float triggerTime;
    public Vector3 currentPos;

    public VFXData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0])) VFXID = int.Parse(cts[0]);
        if (cts.Length > 1) VFXPath = cts[1];
        if (cts.Length > 2) isSingle = cts[2] == "1";
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])) vialdRadius = float.Parse(cts[3]);
        if (cts.Length > 4) isNormalAttack = cts[4] == "1";
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5])) triggerTime = float.Parse(cts[5]);
    }
}
