using System.Collections.Generic;

/// <summary>
/// The head states (function icons) of one scene model, found by its unique id.
/// </summary>
public class FollowStateInfo
{
    public string uniqueID;
    public List<NpcStateInfo> stateList;
    public float modelHeight;
}
