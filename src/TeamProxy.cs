using System.Collections.Generic;

/// <summary>
/// The player's team. teamInfoList is one list, changed in place, so that views may keep it.
/// </summary>
public class TeamProxy
{
    public readonly List<TeamInfo> teamInfoList = new List<TeamInfo>();
}
