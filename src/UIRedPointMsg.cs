/*
 * Parses a red-point notice: fields 0 to 2 are the message type, the success flag and the raw
 * description, and field 3 names a redPointType with an optional count.
 */
using System;

/// <summary>
/// Something new behind an entrance button (150): field 3 "type^count", the type a redPointType
/// (its name or number).
/// </summary>
public class UIRedPointMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_NOTIFY_RED_POINT;

    public UIRedPointMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        // The count defaults to 1, so a field 3 with no '^' part, or no field 3 at all, gives a
        // count of 1.
        redCount = 1;
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] point = cts[3].Split('^');
            // Enum.Parse accepts a member's name or its number as text, and it throws on an
            // unknown name; a number that names no member is parsed without error and is stored as
            // it is.
            redType = (int)(redPointType)Enum.Parse(typeof(redPointType), point[0]);
            if (point.Length > 1 && !string.IsNullOrEmpty(point[1]))
            {
                redCount = int.Parse(point[1]);
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public int redType { get; private set; }
    public int redCount { get; private set; }
}
