/*
 * Parses an inventory reply into a fixed number of slots. Field 0 is the message type, 1 a success
 * flag, 2 a result text, 3 a '^'-separated goods list and 4 a "current^total" slot count. The
 * total from field 4 is written to the static packageGoodsLimit. That value sets how many slots
 * goodsList gets here, and it keeps its value for later messages. PackageGoodsInfo decodes one
 * goods entry from '~'-separated fields into display data.
 */
using System.Collections.Generic;

public class PackageMsg : IMsg{

    /// <summary>
    /// Shared by all instances; it starts at 50 and is replaced by each message that carries a slot
    /// count.
    /// </summary>
    public static int packageGoodsLimit = 50;
    private NetMessageType type;
    public PackageMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]) )
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            this.RetDesc = cts[2];
        }

        // Field 4 is read before field 3 because the slot count it sets decides how many slots the
        // goods loop below creates. For example "12^40" sets packageCurrentCount to 12 and the
        // limit to 40.
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] countArr = cts[4].Split(new char[]{'^'});
            packageCurrentCount = int.Parse( countArr[0] );
            packageAllCount = int.Parse( countArr[1] );
            packageGoodsLimit = packageAllCount;
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] goodsInfos = cts[3].Split(new char[]{ '^' });
            // Every slot up to the limit gets an entry: the sent goods in order, then empty
            // PackageGoodsInfo values for empty entries or slots past the list. So 3 goods with a
            // limit of 40 give 40 entries. Goods beyond the limit are dropped.
            for(int i = 0;i < packageGoodsLimit;i++)
            {
                if(i < goodsInfos.Length && !string.IsNullOrEmpty(goodsInfos[i]))
                {
                    PackageGoodsInfo goodsInfo = new PackageGoodsInfo( goodsInfos[i] );
                    goodsList.Add( goodsInfo );
                }
                else
                {
                    goodsList.Add( new PackageGoodsInfo() );
                }
            }
        }
        else
        {
            // With no goods field, the list holds only empty slots, as many as the limit.
            for(int i = 0;i < packageGoodsLimit;i++)
            {
                goodsList.Add( new PackageGoodsInfo() );
            }
        }
    }

    #region IMsg implementation

    public NetMessageType MsgID {
        get {
            return type;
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

    public int packageCurrentCount{ get; set; }
    public int packageAllCount{ get; set; } 

    public List<PackageGoodsInfo> goodsList = new List<PackageGoodsInfo>(); 

}

/// <summary>
/// Default values, as used for empty slots, have null strings, zeros and null gems. The ofJob value
/// of -1 applies only through this constructor; a default value has 0.
/// </summary>
public struct PackageGoodsInfo
{
    public PackageGoodsInfo(string content)
    {
        string[] goodsInfos = content.Split(new char[]{ '~' });
        // Every property gets a starting value first, so fields missing from the content keep
        // these values.
        this.goodsIDIdx = string.Empty;
        this.goodsID = string.Empty;
        this.goodsName = string.Empty;
        this.limitLevel = string.Empty;
        this.goodsIcon = string.Empty;
        this.gradeIcon = string.Empty;
        this.goodsNum = 0;
        this.bindState = 0;
        this.isAuthorState = false;
        this.isEquipment = false;
        this.isCanUse = false;
        this.lookCommand = null;
        this.gems = null;
        this.ofJob = -1;
        // Starts with a fixed default name color and grade icon; a grade field replaces it, and
        // the name formatting below uses whichever is current.
        NameAndGrade nameAndGrade = NumberStringTranslateUtil.w012.NameAndGrade;
        if(goodsInfos.Length > 0 && !string.IsNullOrEmpty(goodsInfos[0]) )
        {
            goodsIDIdx = goodsInfos[0];
            // The part before the first space is the goods id; the full text, including anything
            // after the space, stays in goodsIDIdx and is reused in lookCommand.
            string[] currentGoodsIDidx= goodsIDIdx.Split(new char[]{' '});
            goodsID = currentGoodsIDidx[0];
        }
        int gGrade = 0;
        if(goodsInfos.Length > 1 && !string.IsNullOrEmpty(goodsInfos[1]) )
        {
            gGrade = int.Parse(goodsInfos[1]);
            nameAndGrade = NumberStringTranslateUtil.RetriveNameAndGradeIcon( gGrade );
            gradeIcon = nameAndGrade.GradePath;
        }
        if(goodsInfos.Length > 2 && !string.IsNullOrEmpty(goodsInfos[2]))
        {
            limitLevel = goodsInfos[2];
        }
        if(goodsInfos.Length > 3 && !string.IsNullOrEmpty(goodsInfos[3]) )
        {
            // Ids ending in "_jz" all share one fixed icon; other ids use their own text as the
            // icon name.
            if(goodsInfos[3].EndsWith("_jz"))
            {
                goodsIcon = string.Format("ICON/{0}","fumo");
            }
            else
            {
                goodsIcon = string.Format("ICON/{0}", goodsInfos[3]);
            }
            if(Localization.Instance.contentKeyValueDic.ContainsKey(goodsInfos[3]))
                goodsName = string.Format(nameAndGrade.Namecolor, Localization.Instance[goodsInfos[3]] );
            else
                goodsName = string.Format(nameAndGrade.Namecolor,  goodsInfos[3] );
        }
        if(goodsInfos.Length > 4 && !string.IsNullOrEmpty(goodsInfos[4])){
            // When field 4 splits by '*' into exactly five parts, the fifth is a localization key
            // whose text replaces the name from field 3.
            string[] goodsNameStringArray = goodsInfos[4].Split(new char[]{ '*' });
            if(goodsNameStringArray.Length == 5 && !string.IsNullOrEmpty(goodsNameStringArray[4])){
                goodsName = string.Format(nameAndGrade.Namecolor ,Localization.Instance[goodsNameStringArray[4]]);
            }
        }
        if(goodsInfos.Length > 5 && !string.IsNullOrEmpty(goodsInfos[5]) )
        {
            goodsNum = int.Parse(goodsInfos[5]);
        }
        if(goodsInfos.Length > 6 && !string.IsNullOrEmpty(goodsInfos[6]))
        {
            bindState = int.Parse(goodsInfos[6]);
        }
        if(goodsInfos.Length > 7 && !string.IsNullOrEmpty(goodsInfos[7]))
        {
            isAuthorState = int.Parse(goodsInfos[7]) == 1;
        }
        if(goodsInfos.Length > 8 && !string.IsNullOrEmpty(goodsInfos[8]))
        {
            isEquipment = int.Parse(goodsInfos[8]) == 1;
        }
        if (goodsInfos.Length > 9 && !string.IsNullOrEmpty(goodsInfos[9]))
        {
            isCanUse = int.Parse(goodsInfos[9]) == 1 ;
        }
        if (goodsInfos.Length > 10 && !string.IsNullOrEmpty(goodsInfos[10]))
        {
            this.gems = PackageInfoTools.RetriveGemsData(goodsInfos[10]);
        }
        if (goodsInfos.Length > 11 && !string.IsNullOrEmpty(goodsInfos[11]))
        {
            // Joins the command text and the full goodsIDIdx with a space, so "look" and "sw1 3"
            // give "look sw1 3".
            lookCommand = string.Format("{0} {1}",goodsInfos[11],goodsIDIdx);
        }

        if (goodsInfos.Length > 12 && !string.IsNullOrEmpty(goodsInfos[12]))
        {
            this.ofJob = int.Parse(goodsInfos[12]);
        }
    }
    public string goodsIDIdx{ get; private set; }
    public string goodsID{ get; private set; }
    public string gradeIcon{ get; private set; }
    public string limitLevel{ get; private set; }
    public string goodsIcon{ get; private set; }
    public string goodsName{ get; private set; }
    public int goodsNum{ get; set; }
    public int bindState{ get; private set; } 
    public bool isAuthorState{ get; set; }
    public bool isEquipment{ get; private set; }
    public bool isCanUse{ get; private set; }
    public EquipGemData[] gems { get; private set; }
    public string lookCommand { get; private set; }
    public int ofJob{ get; private set; }

}
