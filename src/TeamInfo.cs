using UnityEngine;

/// <summary>
/// A member of the player's team.
/// </summary>
public class TeamInfo
{
    public string teamMateID;
    public string teamId;
    public string teamName;
    public Vector3 teamMatePos;
    public bool isHeader;
}
