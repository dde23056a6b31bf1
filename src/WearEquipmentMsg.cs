/*
 * Builds the reply to wearing equipment. Fields 0 and 1 give the message type and success (any
 * nonzero value), and field 2 the description, localized when it is a known key. Field 3 holds the
 * worn item ID and, after a '^', the record of the item taken off.
 */
using UnityEngine;

public class WearEquipmentMsg : IMsg
{
    public NetMessageType MsgID
    {
        get
        {
            return msgidType;
        }
    }
    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string wearedID { get; private set; }

    public PackageGoodsInfo unWearInfo { get; private set; }

    private NetMessageType msgidType = NetMessageType.RET_WEAR_OTHER_EQUIP_ID;
    public WearEquipmentMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            msgidType = (NetMessageType)int.Parse(cts[0]);
        }

        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        // This second pass decides RetDesc whenever field 2 exists: a known localization key is
        // replaced by its text, and any other value, empty included, is kept as it is.
        if (cts.Length > 2 && cts[2] != null && Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
        {
            RetDesc = Localization.Instance[cts[2]];
        }
        else if (cts.Length > 2)
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] wearContent = cts[3].Split('^');
            if (wearContent.Length > 0 && !string.IsNullOrEmpty(wearContent[0])){
                wearedID = wearContent[0];
            }
            // unWearInfo stays null when nothing follows the '^'.
            if (wearContent.Length > 1 && !string.IsNullOrEmpty(wearContent[1])){
                unWearInfo = new PackageGoodsInfo(wearContent[1]);
            }
        }
    }
}
