/*
 * Parses a player attribute reply. Field 3 holds three '^'-separated groups (identity, combat
 * stats, currencies), each '~'-separated and kept as strings. Field 4 can reset heroIndex, and
 * field 5 lists twelve equipped items. Field 6, when present, marks the data as another player's
 * and carries a friend flag. EquipedEquipInfo decodes one equipped item and builds a command from
 * it, the owner's player id and the equip id.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlayerAttriMsg: IMsg{

    public const int packageGoodsLimit = 60;
    private NetMessageType netType = NetMessageType.RET_PLAYER_ATTRIBUTION_INFO_ID;

    public PlayerAttriMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]) )
        {
            this.netType=(NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The result text is treated as a localization key.
            this.RetDesc = Localization.Instance[cts[2]];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] strArr = cts[3].Split(new char[]{'^'});
            // Group one: player id, hero index, name, level and faction name, in that order.
            if(strArr.Length > 0 && !string.IsNullOrEmpty(strArr[0]) )
            {
                string[] strArr1 = strArr[0].Split(new char[]{'~'});
                if (strArr1.Length > 0 && !string.IsNullOrEmpty(strArr1[0]))
                {
                    playerID = strArr1[0];
                }
                if(strArr1.Length > 1 && !string.IsNullOrEmpty(strArr1[1]) )
                {
                    heroIndex = int.Parse(strArr1[1]);
                }
                if(strArr1.Length > 2 && !string.IsNullOrEmpty(strArr1[2]) )
                {
                    playerName = strArr1[2];
                }
				if(strArr1.Length > 3 && !string.IsNullOrEmpty(strArr1[3]) )
				{
					level = strArr1[3];
				}
				if(strArr1.Length > 4 && !string.IsNullOrEmpty(strArr1[4]) )
				{
					factionName = strArr1[4];
				}
            }
            // Group two: attack, defense and current life, then the four values stored in liliang,
            // minjie, zhili and naili.
            if(strArr.Length > 1 && !string.IsNullOrEmpty(strArr[1]) )
            {
                string[] strArr2 = strArr[1].Split(new char[]{'~' });
                if(strArr2.Length > 0 && !string.IsNullOrEmpty(strArr2[0]))
                {
                    attackNumber = strArr2[0];
                }
                if(strArr2.Length > 1 && !string.IsNullOrEmpty(strArr2[1]))
                {
                    defenseNumber = strArr2[1];
                }
                if(strArr2.Length > 2 && !string.IsNullOrEmpty(strArr2[2]))
                {
                    currentLife = strArr2[2];
                }
                if(strArr2.Length > 3 && !string.IsNullOrEmpty(strArr2[3]))
                {
                    liliang = strArr2[3];
                }
                if(strArr2.Length > 4 && !string.IsNullOrEmpty(strArr2[4]))
                {
                    minjie =  strArr2[4];
                }
                if(strArr2.Length > 5 && !string.IsNullOrEmpty(strArr2[5]))
                {
                    zhili = strArr2[5];
                }
                if(strArr2.Length > 6 && !string.IsNullOrEmpty(strArr2[6]))
                {
                    naili =  strArr2[6];
                }
            }
            // Group three: the two values stored in huangjinshu and zuanshishu.
            if(strArr.Length > 2 && !string.IsNullOrEmpty(strArr[2]))
            {
                string[] strArr3 = strArr[2].Split(new char[]{'~' });
                if(strArr3.Length > 0 && !string.IsNullOrEmpty(strArr3[0]))
                {
                    huangjinshu = strArr3[0];
                }
                if(strArr3.Length > 1 && !string.IsNullOrEmpty(strArr3[1]))
                {
                    zuanshishu = strArr3[1];
                }
            }
        }
        // The second '~' item here replaces any hero index read from field 3.
        if(cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] tt = cts[4].Split(new char[]{ '~' });
            heroIndex = int.Parse( tt[1] );
        }

        // There are always twelve slots. A slot stays default, with a null equipID, when field 5
        // is absent or the slot's entry is empty.
        equips = new EquipedEquipInfo[12];
        if(cts.Length>5&&!string.IsNullOrEmpty(cts[5]))
        {
            string[] strArray = cts[5].Split(new char[]{ '^' });
            for(int i=0;i<12;i++ )
            {
                if(!string.IsNullOrEmpty(strArray[i]))
                {
                    // playerID must already be set from field 3, since each equip command includes
                    // it.
                    equips[i] = new EquipedEquipInfo(strArray[i].Split(new char[]{ '~' }),playerID);
                }
            }
        }
        // A friend flag marks another player's data, so IsOwner is true only when field 6 is
        // absent or empty; isMyFriend is true only for the value 1.
        if(cts.Length>6&&!string.IsNullOrEmpty(cts[6]))
        {
            int tmpIsMyFriend = int.Parse( cts[6] );
            isMyFriend = tmpIsMyFriend == 1;
            IsOwner = false;
        }
        else
        {
            IsOwner = true;
        }

    }
    #region IMsg implementation

    public NetMessageType MsgID {
        get {
            return netType;
        }
    }

    public bool Succeed {
        get;
        set;
    }

    public string RetDesc {
        get;
        set;
    }
    #endregion
    public string playerID{ get; private set; }
    public string playerName { get; private set; }
    public string level { get; private set; }
	public string factionName { get; private set; }
    public string attackNumber { get; private set; }
    public string defenseNumber { get; private set; }
    public string currentLife { get; private set; }
    public string liliang { get; private set; }
    public string minjie { get; private set; }
    public string zhili { get; private set; }
    public string naili { get; private set; }
    public string huangjinshu { get; private set; }
    public string zuanshishu { get; private set; }

    public int heroIndex{ get; private set; }

    public EquipedEquipInfo[] equips{get;private set;} 
    
    public bool isMyFriend{get;set; }
    public bool IsOwner{get;private set; }

    public string onSaleCount { get; set; }
    public string canSaleCount { get; set; }

    public List<PackageGoodsInfo> goodsList = new List<PackageGoodsInfo>();
}


public struct EquipedEquipInfo{

    /// <summary>
    /// Expects at least six '~' fields: id, grade, icon name, gems data, command text and
    /// durability. An empty id is stored as null.
    /// </summary>
    public EquipedEquipInfo(string[] cts, string playerID)
    {
        if(!string.IsNullOrEmpty(cts[0]))
        {
        equipID = cts[0];
        }
        else
        {
            this.equipID = null; 
        }
        naiJiu = string.Empty;
        int grade = int.Parse(cts[1]);
        this.gradeIcon = NumberStringTranslateUtil.RetriveGradeIcon(grade);
        this.iconPath = string.Format("ICON/{0}",cts[2]);
        this.gems = PackageInfoTools.RetriveGemsData(cts[3]);
        // Joins the command text, owner id and equip id with spaces, for example "view p7 e3".
        this.command = string.Format("{0} {1} {2}",cts[4],playerID,equipID);
        if(!string.IsNullOrEmpty(cts[5]))
        {
            // The durability value is scaled by 100, so 0.5 becomes "50".
            this.naiJiu =( float.Parse(cts[5])*100).ToString();
        }

    }
    public string equipID{ get; private set; }
    public string naiJiu{ get; private set; }
    public string gradeIcon{ get; private set; }
    public string iconPath{ get; private set; }
    public string command{ get; private set; }
    public EquipGemData[] gems { get; private set; }

}
