/*
 * Splits field 3 on '^' and builds one FriendInfo per non-empty entry. The id, flag and text come
 * from fields 0 to 2, and the id defaults to the friend list id.
 */
using System.Collections.Generic;

/// <summary>
/// The player's friends, '^' between them (see FriendInfo). The list is empty, never null, when
/// there are none.
/// </summary>
public class FriendListMsg : IMsg
{
    private NetMessageType type = NetMessageType.RET_MY_FRIEND_LIST_INFO_ID;

    public List<FriendInfo> friendList = new List<FriendInfo>();

    public FriendListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any non-zero flag is success.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Empty entries, such as the one a trailing '^' leaves, are skipped.
            foreach (string friend in cts[3].Split('^'))
            {
                if (!string.IsNullOrEmpty(friend))
                {
                    friendList.Add(new FriendInfo(friend));
                }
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
