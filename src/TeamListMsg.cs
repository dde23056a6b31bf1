/*
 * Parses the team-list reply into TeamInfo entries, one for each non-empty '^'-separated member of
 * field 3, each tagged with the team id from field 4. Fields 0 to 2 set the message type, success
 * flag and unlocalized reply text. Missing or empty fields keep their defaults.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The whole team after a change, the player included; no members when the team is gone. Members
/// are '^'-separated in the layout of TeamManagerViewMsg ("id~name~hero~level~hp~scene~leader~x*y*z",
/// of which the team list keeps id, name, leader flag and position), then the team id.
/// </summary>
public class TeamListMsg : IMsg
{
    /// <summary>
    /// Kept when field 0 is missing or empty; otherwise replaced by the parsed number.
    /// </summary>
    private NetMessageType type = NetMessageType.RET_REFRESH_TEAMLIST_ID;

    public List<TeamInfo> teamList = new List<TeamInfo>();

    public TeamListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        // Read before the members so that every TeamInfo gets it; null when field 4 is absent.
        string teamId = cts.Length > 4 ? cts[4] : null;
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            foreach (string member in cts[3].Split('^'))
            {
                // Skips the empty piece that a leading, trailing or doubled '^' leaves.
                if (string.IsNullOrEmpty(member))
                {
                    continue;
                }
                string[] fields = member.Split('~');
                TeamInfo info = new TeamInfo();
                info.teamMateID = fields[0];
                info.teamId = teamId;
                if (fields.Length > 1)
                {
                    info.teamName = fields[1];
                }
                if (fields.Length > 6 && !string.IsNullOrEmpty(fields[6]))
                {
                    info.isHeader = int.Parse(fields[6]) != 0;
                }
                if (fields.Length > 7)
                {
                    // Invariant culture makes "3*0*-2.5" give (3, 0, -2.5) whatever the device
                    // locale; with fewer than three parts the position stays Vector3.zero.
                    string[] pos = fields[7].Split('*');
                    if (pos.Length >= 3)
                    {
                        info.teamMatePos = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
                    }
                }
                teamList.Add(info);
            }
        }
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}
