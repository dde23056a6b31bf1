/*
 * Parses the server's reply listing the weapons an enchant scroll can go on, from a message
 * already split on '|'. The constructor reads each position on its own: the reply flag and text,
 * the player's money, the scroll's icon, name and description, and last the '^'-separated weapon
 * records. Each weapon record is handed to FuMoWeaponInfo, which splits it again on '~'. Missing
 * or empty positions leave their properties null, but weaponList is always created.
 */
using System.Collections.Generic;

/// <summary>
/// The weapons an enchant scroll can go on. Fields after splitting on '|': [1] flag, [2] text,
/// [3] gold^diamond, [4] scrollKey^descKey of the scroll, [5] the weapons joined by '^'.
/// </summary>
public class FuMoWeaponListMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_FUMO_WEAPON_LIST_INFO_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string goldNumber { get; private set; }
    public string diamondNumber { get; private set; }
    /// <summary>The scroll's icon path; scroll keys end in "_jz" and share one icon, as in the package.</summary>
    public string juzhouID { get; private set; }
    public string juzhouName { get; private set; }
    public string juzhouDesc { get; private set; }
    public List<FuMoWeaponInfo> weaponList { get; private set; }

    public FuMoWeaponListMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number counts as success; when the flag is missing, Succeed keeps its
            // default of false.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] money = cts[3].Split('^');
            if (money.Length > 0)
            {
                goldNumber = money[0];
            }
            if (money.Length > 1)
            {
                diamondNumber = money[1];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] scroll = cts[4].Split('^');
            if (scroll.Length > 0 && !string.IsNullOrEmpty(scroll[0]))
            {
                // E.g. key "abc_jz" gives "ICON/fumo" and key "abc" gives "ICON/abc"; the name
                // lookup below still uses the full key.
                juzhouID = string.Format("ICON/{0}", scroll[0].EndsWith("_jz") ? "fumo" : scroll[0]);
                juzhouName = Localization.Instance[scroll[0]];
            }
            if (scroll.Length > 1 && !string.IsNullOrEmpty(scroll[1]))
            {
                juzhouDesc = Localization.Instance[scroll[1]];
            }
        }
        // Created before the check, so the list is empty, never null, when no weapons are sent;
        // empty entries, such as one left by a trailing '^', are skipped.
        weaponList = new List<FuMoWeaponInfo>();
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] weapons = cts[5].Split('^');
            for (int i = 0; i < weapons.Length; i++)
            {
                if (!string.IsNullOrEmpty(weapons[i]))
                {
                    weaponList.Add(new FuMoWeaponInfo(weapons[i]));
                }
            }
        }
    }
}
