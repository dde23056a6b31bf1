/*
 * Turns delimited server replies into typed message objects. Most constructors take a string array
 * of positional fields: field 0 is the message type, field 1 a success flag, field 2 a
 * description, and later fields carry data specific to the message. Payload fields are split
 * further, on '^' into records and on '~' into record fields, with '*' and '&' for coordinates and
 * sub-keys; each record class parses its own segment. A top-level field is usually read only when
 * it is present and non-empty, so a missing field leaves its property at the default. Display text
 * comes from the Localization singleton, and two parsers also write into shared state while
 * parsing: UserData gets a hero index and the exit-user proxy's entries are refreshed.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 自己的账户请求返回的消息体
/// </summary>
public class RegisterMsg : IMsg
{
    /// <summary>
    /// Default type ID, kept when field 0 is absent or empty. A non-empty field 0 replaces it with
    /// whatever integer it holds.
    /// </summary>
    private NetMessageType nettype = NetMessageType.REQ_REGISTER_ACCOUNT_ID;
    public RegisterMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any non-zero value counts as success, so "0" gives false and "1" or "-1" gives true.
            // When field 1 is missing, Succeed keeps its default of false.
            int tmpValue = int.Parse(cts[1]);
            this.Succeed = tmpValue == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The description is passed straight to the localization indexer as a key. The scene
            // messages below instead keep field 2 as raw text.
            RetDesc = Localization.Instance[cts[2]];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Parsing this reply writes the hero index into the shared UserData singleton as a
            // side effect, so building the message changes player state even if no handler reads
            // it.
            UserData.Instance.SetHeroIndex = int.Parse(cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Field 4 is handed whole to the CommandInfo overload that takes '^' as its separator,
            // so it is not split here.
            EnterGameCommond = new CommandInfo(cts[4], '^');
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return nettype; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// Null unless field 4 is present and non-empty.
    /// </summary>
    public CommandInfo EnterGameCommond
    {
        get;
        private set;
    }
}

/// <summary>
/// 返回账户是否可以登陆
/// </summary>
public class RegisterLoginMsg : IMsg
{
    private NetMessageType nettype = NetMessageType.REQ_REGISTER_ACCOUNT_CANLOGIN;
    /// <summary>
    /// Same first three fields as RegisterMsg but with no payload: only the type, the success flag
    /// and the localized description are filled.
    /// </summary>
    public RegisterLoginMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            this.Succeed = tmpValue == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance[cts[2]];
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return nettype; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

}

/// <summary>
/// Reply listing the doors of a scene. Field 3 holds '^'-separated door records, and DoorInfo
/// parses each one.
/// </summary>
public class SceneDoorsMsg : IMsg
{
    private NetMessageType netType = NetMessageType.REQ_QUERY_SCENE_DOORS_ID;
    public SceneDoorsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Kept as raw text, not looked up in the localization table.
            RetDesc = cts[2];
        }

        // The list is created before the payload check, so doorInfos is never null after
        // construction; without field 3 it is just empty.
        doorInfos = new System.Collections.Generic.List<DoorInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] dors = cts[3].Split('^');
            for (int i = 0; i < dors.Length; i++)//^
            {
                // Empty segments are skipped, so "a^^b" yields two doors and a trailing '^' adds
                // nothing.
                if (!string.IsNullOrEmpty(dors[i]))
                {
                    doorInfos.Add(new DoorInfo(dors[i]));
                }
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public System.Collections.Generic.List<DoorInfo> doorInfos
    {
        get;
        private set;
    }
}

/// <summary>
/// Parses one door record split on '~'. Field 0 is the door command, field 1 its position index,
/// field 2 a flag for the portal effect and field 3 an explicit name.
/// </summary>
public class DoorInfo
{
    public DoorInfo(string content)
    {
        string[] doorc = content.Split('~');
        if (doorc.Length > 0 && !string.IsNullOrEmpty(doorc[0]))
        {
            doorCmd = new CommandInfo(doorc[0]);
            // When the command text contains '/', the segment after the first '/' becomes the
            // name, so "x/North/y" gives "North". A non-empty field 3 overrides this name later.
            if (doorc[0].Contains("/"))
            {
                string[] cmds = doorc[0].Split('/');
                if (cmds.Length > 1 && !string.IsNullOrEmpty(cmds[1]))
                {
                    doorName = cmds[1];
                }
            }
        }
        if (doorc.Length > 1 && !string.IsNullOrEmpty(doorc[1]))
        {
            posIndex = int.Parse(doorc[1]);
        }
        if (doorc.Length > 2 && !string.IsNullOrEmpty(doorc[2]))
        {
            // The content of field 2 is not used: any non-empty value selects this fixed effect
            // path, and an empty or missing field leaves doorPrefabKey null.
            doorPrefabKey = "Prefabs/Effects/door_Effect_to_0Vallage";
        }
        if (doorc.Length > 3 && !string.IsNullOrEmpty(doorc[3]))
        {
            doorName = doorc[3];
        }
    }

    /// <summary>
    /// 门名字
    /// </summary>
    public string doorName
    {
        get;
        private set;
    }
    /// <summary>
    /// 门命令
    /// </summary>
    public CommandInfo doorCmd
    {
        get;
        private set;
    }

    /// <summary>
    /// 门的位置索引
    /// </summary>
    public int posIndex
    {
        get;
        set;
    }
    /// <summary>
    /// 传送门的VXA资源KEY
    /// </summary>
    public string doorPrefabKey
    {
        get;
        private set;
    }
}

/// <summary>
/// Reply listing the goods shown in a scene. It has the same layout as SceneDoorsMsg, with
/// SGoodsInfo records in field 3, and sGoodsInfos is likewise never null after construction.
/// </summary>
public class SceneGoodsMsg : IMsg
{
    private NetMessageType netType = NetMessageType.REQ_QUERY_SCENE_GOODS_ID;
    public SceneGoodsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        sGoodsInfos = new System.Collections.Generic.List<SGoodsInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] goods = cts[3].Split('^');
            for (int i = 0; i < goods.Length; i++)//^
            {
                if (!string.IsNullOrEmpty(goods[i]))
                {
                    sGoodsInfos.Add(new SGoodsInfo(goods[i]));
                }
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public System.Collections.Generic.List<SGoodsInfo> sGoodsInfos
    {
        get;
        private set;
    }
}

/// <summary>
/// Parses one '~'-separated goods record into a display name, count, model path, world position and
/// click command. The order of the steps matters. The grade must be read before the name prefix is
/// applied. The raw name must be saved before the count suffix changes goodsName. Field 7 runs
/// last, so the name it sets replaces everything built before it.
/// </summary>
public class SGoodsInfo
{
    public SGoodsInfo(string content)
    {
        string[] goodC = content.Split('~');

        if (goodC.Length > 0 && !string.IsNullOrEmpty(goodC[0]))
        {
            goodsID = goodC[0];
        }
        // A missing grade leaves 0, and that 0 is then passed to SetPrefixName for the name.
        if (goodC.Length > 1 && !string.IsNullOrEmpty(goodC[1]))
        {
            grade = int.Parse(goodC[1]);
        }
        if (goodC.Length > 2 && !string.IsNullOrEmpty(goodC[2]))
        {
            // The unprefixed name is kept separately because the command rebuilt from field 6
            // needs the raw text, not the display form.
            originalgoodname = goodC[2];
            goodsName = NumberStringTranslateUtil.SetPrefixName(goodC[2], grade);
        }
        if (goodC.Length > 3 && !string.IsNullOrEmpty(goodC[3]))
        {
            goodsNum = int.Parse(goodC[3]);
            // Only counts above one get a suffix. A name of "Herb" (after any prefix) with count 3
            // becomes "Herb x3"; a count of 1 leaves the name unchanged.
            if (goodsNum > 1)
            {
                goodsName = string.Format("{0} x{1}", goodsName, goodsNum);
            }
        }
        if (goodC.Length > 4 && !string.IsNullOrEmpty(goodC[4]))
        {
            // Field 4 is a resource name relative to the 3DItems folder, so "box" gives
            // "3DItems/box".
            modelPath = string.Format("3DItems/{0}", goodC[4]);
        }
        if (goodC.Length > 5 && !string.IsNullOrEmpty(goodC[5]))
        {
            // Position is three '*'-separated floats, so "1.5*0*-2" gives (1.5, 0, -2). Any other
            // part count leaves goodsPos at Vector3.zero. Invariant culture makes '.' the decimal
            // point whatever the device locale.
            string[] itempos = goodC[5].Split('*');
            if (itempos.Length == 3)
            {
                goodsPos = new Vector3(float.Parse(itempos[0], CultureInfo.InvariantCulture), float.Parse(itempos[1], CultureInfo.InvariantCulture), float.Parse(itempos[2], CultureInfo.InvariantCulture));
            }
        }
        if (goodC.Length > 6 && !string.IsNullOrEmpty(goodC[6]))
        {
            // Text containing "uci" is used as a complete command. Otherwise the field is read as
            // three '*'-separated parts a*b*c and rebuilt as "a|1||b~c~", followed by the raw name
            // and the raw grade text. For "a*b*c" with name "Herb" and grade "2" the command text
            // is "a|1||b~c~Herb~2".
            if (goodC[6].Contains("uci"))
            {
                goodsCmd = new CommandInfo(goodC[6]);
            }
            else
            {
                string[] tmpStrs = goodC[6].Split('*');
                goodsCmd = new CommandInfo(tmpStrs[0] + "|1||" + tmpStrs[1] + "~" + tmpStrs[2] + "~" + originalgoodname + "~" + goodC[1]);
            }
        }

        // A non-empty field 7 replaces goodsName with its own prefixed text, which drops the name
        // built from field 2 and any " xN" suffix.
        if (goodC.Length > 7 && !string.IsNullOrEmpty(goodC[7]))
        {
            //品质字段
            goodsName = NumberStringTranslateUtil.SetPrefixName(goodC[7], grade);
        }
    }

    /// <summary>
    /// 物品id
    /// </summary>
    public string goodsID
    {
        get;
        private set;
    }

    public int grade
    {
        get;
        private set;
    }

    /// <summary>
    /// Private; only the constructor reads it, to rebuild the command from field 6.
    /// </summary>
    private string originalgoodname
    {
        get;
        set;
    }

    /// <summary>
    /// 物品名
    /// </summary>
    public string goodsName
    {
        get;
        private set;
    }

    /// <summary>
    /// 物品数量
    /// </summary>
    public int goodsNum
    {
        get;
        private set;
    }

    /// <summary>
    /// 物品的3D模型资源
    /// </summary>
    public string modelPath
    {
        get;
        private set;
    }

    /// <summary>
    /// 物品的出现坐标
    /// </summary>
    public Vector3 goodsPos
    {
        get;
        private set;
    }

    /// <summary>
    /// 点击物品执行的具体操作
    /// </summary>
    public CommandInfo goodsCmd
    {
        get;
        set;
    }
}

/// <summary>
/// Reply listing a scene's NPCs as '^'-separated SceneNpcInfo records in field 3. SNpcList is never
/// null after construction, and empty segments are skipped.
/// </summary>
public class SceneNpcsMsg : IMsg
{
    private NetMessageType netType = NetMessageType.REQ_QUERY_NPCS_ID;
    public SceneNpcsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        SNpcList = new System.Collections.Generic.List<SceneNpcInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] npcs = cts[3].Split('^');

            for (int i = 0; npcs != null && i < npcs.Length; i++)//^
            {
                if (!string.IsNullOrEmpty(npcs[i]))
                {
                    SceneNpcInfo _sceneNpcInfo = new SceneNpcInfo(npcs[i]);
                    SNpcList.Add(_sceneNpcInfo);
                }
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public System.Collections.Generic.List<SceneNpcInfo> SNpcList
    {
        get;
        private set;
    }
}

/// <summary>
/// Parses one '~'-separated NPC record: id, display name, model key, head state, function type,
/// position and trigger command.
/// </summary>
public class SceneNpcInfo
{
    public SceneNpcInfo(string content)
    {
        string[] data = content.Split('~');
        if (data.Length > 0 && !string.IsNullOrEmpty(data[0]))
        {
            NpcID = data[0];
        }
        if (data.Length > 1 && !string.IsNullOrEmpty(data[1]))
        {
            // The name field may be a localization key or literal text. It is looked up only when
            // the table contains it; otherwise it is shown as given.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(data[1]))
            {
                NpcName = Localization.Instance[data[1]];
            }
            else
            {
                NpcName = data[1];
            }
        }
        if (data.Length > 2 && !string.IsNullOrEmpty(data[2]))
        {
            ModelIDKey = data[2];
        }
        if (data.Length > 3 && !string.IsNullOrEmpty(data[3]))
        {
            // C# does not range-check integer-to-enum casts, so a number with no matching member
            // is stored as is. The same holds for the function type below.
            NStateType = (NpcHeadFunc)int.Parse(data[3]);
        }

        if (data.Length > 4 && !string.IsNullOrEmpty(data[4]))
        {
            NFuncType = (FuncNpcType)int.Parse(data[4]);
        }

        if (data.Length > 5 && !string.IsNullOrEmpty(data[5]))
        {
            // Position uses the same '*' and invariant-culture format as goods positions, so
            // "3*0*4.5" gives (3, 0, 4.5).
            string[] npcPos = data[5].Split('*');
            NpcPos = new Vector3(float.Parse(npcPos[0], CultureInfo.InvariantCulture), float.Parse(npcPos[1], CultureInfo.InvariantCulture), float.Parse(npcPos[2], CultureInfo.InvariantCulture));
        }

        if (data.Length > 6 && !string.IsNullOrEmpty(data[6]))
        {
            TriggerCommond = new CommandInfo(data[6]);
        }
    }

    public string NpcID
    {
        get;
        private set;
    }

    public string NpcName
    {
        get;
        private set;
    }

    public string ModelIDKey
    {
        get;
        private set;
    }

    public NpcHeadFunc NStateType
    {
        get;
        set;
    }

    public FuncNpcType NFuncType
    {
        get;
        private set;
    }

    public Vector3 NpcPos
    {
        get;
        private set;
    }

    public CommandInfo TriggerCommond
    {
        get;
        private set;
    }
}

/// <summary>
/// Room list reply. Field 3 holds '^'-separated SRoomInfo records, which are stored in an array
/// rather than a list.
/// </summary>
public class SceneRoomsMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_REFRESH_ROOM_LIST_ID;

    public SceneRoomsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] doors = cts[3].Split('^');
            // The array is sized by the segment count, empty segments included, and empty ones
            // leave null slots. "a^^b" gives three slots with a null in the middle, so readers
            // must check each entry. Without field 3, sRoomInfos itself stays null.
            sRoomInfos = new SRoomInfo[doors.Length];
            for (int i = 0; i < doors.Length; i++)//^
            {
                if (!string.IsNullOrEmpty(doors[i]))
                {
                    sRoomInfos[i] = new SRoomInfo(doors[i]);
                }
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public SRoomInfo[] sRoomInfos
    {
        get;
        private set;
    }
}

/// <summary>
/// Parses one '~'-separated room record: the command that enters the room, then the room index.
/// </summary>
public class SRoomInfo
{
    public SRoomInfo(string content)
    {
        string[] roomInfos = content.Split('~');
        if (roomInfos.Length > 0 && !string.IsNullOrEmpty(roomInfos[0]))
        {
            roomCmd = new CommandInfo(roomInfos[0]);
        }

        if (roomInfos.Length > 1 && !string.IsNullOrEmpty(roomInfos[1]))
        {
            roomIndex = int.Parse(roomInfos[1]);
        }
    }

    /// <summary>
    /// 房间命令，即进入房间的命令
    /// </summary>
    public CommandInfo roomCmd
    {
        get;
        set;
    }

    /// <summary>
    /// 房间对应的索引
    /// </summary>
    public int roomIndex
    {
        get;
        private set;
    }
}

/// <summary>
/// Reply for the scene's transit points. Field 3 is parsed as a single TransitPointInfo and not
/// split into a list, so hotPointInfos holds zero or one entry.
/// </summary>
public class SceneTransitPointMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_QUERY_SCENE_HOT_POINTS_ID;

    public SceneTransitPointMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        hotPointInfos = new System.Collections.Generic.List<TransitPointInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            hotPointInfos.Add(new TransitPointInfo(cts[3]));
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public System.Collections.Generic.List<TransitPointInfo> hotPointInfos
    {
        get;
        private set;
    }
}

/// <summary>
/// Parses one transit point from '^'-separated parts: an effect id, then a command.
/// </summary>
public class TransitPointInfo
{
    public TransitPointInfo(string content)
    {
        // Every point gets this same constant title key, whatever its content.
        doorName = "hotPointTitle";
        string[] pointPro = content.Split('^');
        if (pointPro.Length > 0 && !string.IsNullOrEmpty(pointPro[0]))
        {
            effectID = pointPro[0];
        }
        if (pointPro.Length > 1 && !string.IsNullOrEmpty(pointPro[1]))
        {
            doorCmd = new CommandInfo(pointPro[1]);
        }
    }

    public string doorName
    {
        get;
        set;
    }

    public string effectID
    {
        get;
        set;
    }

    public CommandInfo doorCmd
    {
        get;
        private set;
    }
}

/// <summary>
/// 模型场景中的二次确认框，用来弹二次确认框
/// </summary>
public class SecondConfirmMsg : IMsg
{
    /// <summary>
    /// Builds a confirmation prompt: field 3 supplies the text and field 4 the command to run once
    /// the player confirms.
    /// </summary>
    public SecondConfirmMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }


        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] conDatas = cts[3].Split('^');
            // With one segment, the field is the text itself, localized when it is a known key.
            // With two segments, the first is a localization key for a format string and the
            // second its argument, itself localized when known; if "fmt" maps to "Use {0}?", then
            // "fmt^Item" gives "Use Item?". Three or more segments leave mainDesc null.
            if (conDatas.Length == 1 && !string.IsNullOrEmpty(conDatas[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[3]))
                {
                    mainDesc = Localization.Instance[cts[3]];
                }
                else
                {
                    mainDesc = cts[3];
                }
            }
            if (conDatas.Length == 2 && !string.IsNullOrEmpty(conDatas[1]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(conDatas[1]))
                {
                    mainDesc = string.Format(Localization.Instance[conDatas[0]], Localization.Instance[conDatas[1]]);
                }
                else
                {
                    mainDesc = string.Format(Localization.Instance[conDatas[0]], conDatas[1]);
                }
            }
        }

        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Uses the same '^'-aware CommandInfo overload as RegisterMsg.
            confirmCmd = new CommandInfo(cts[4], '^');
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 消息体类型
    /// </summary>
    public NetMessageType netType
    {
        // Backing value for MsgID. Unlike the other classes it has no default ID, so it stays at
        // the enum's zero value when field 0 is missing.
        get;
        set;
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 二次确认后执行的命令
    /// </summary>
    public CommandInfo confirmCmd
    {
        get;
        private set;
    }
}

//寄卖二次确定协议
public class HangSaleSecondConfirmMsg : IMsg
{
    /// <summary>
    /// Fixed ID. Field 0 is not stored; it is only read below to choose the command form.
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.HANGSALE_SECOND_CONFIRM_ID; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 二次确认后执行的命令
    /// </summary>
    public CommandInfo confirmCmd
    {
        get;
        private set;
    }

    public string ID;

    public string saleCount;

    public string sellPrice;

    public string prices;

    public string serverfee;

    /// <summary>
    /// Field 4 is parsed before field 3 on purpose: the prompt text formatted from field 3 uses
    /// saleCount, which comes from field 4. Swapping the blocks would format the prompt with a null
    /// count.
    /// </summary>
    public HangSaleSecondConfirmMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }


        // Localized only when the description is a known key; otherwise it is shown raw.
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                RetDesc = Localization.Instance[cts[2]];
            }
            else
            {
                RetDesc = cts[2];
            }
        }

        // Field 4 carries three '~'-separated values, and the third is the sale count. All three
        // are spliced, space-separated, between the command word and the trailing " cfm", so
        // "7~2~5" becomes "<word> 7 2 5 cfm".
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] id = cts[4].Split('~');
            saleCount = id[2];

            // Field 0 is read only here, and it chooses between the two command words: 138 selects
            // the first, any other type the second.
            if (int.Parse(cts[0]) == 138)
            {
                confirmCmd = new CommandInfo("fgs " + id[0] + " " + id[1] + " " + id[2] + " cfm");
            }
            else
            {
                confirmCmd = new CommandInfo("aucgs " + id[0] + " " + id[1] + " " + id[2] + " cfm");
            }
        }


        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] conDatas = cts[3].Split('^');
            // The prompt is built only when field 3 has exactly four segments and the fourth is
            // non-empty. The first segment is a localized format string. Its arguments {0} to {3}
            // are the raw second segment, the localized third, saleCount from field 4, and the raw
            // fourth.
            if (conDatas.Length == 4 && !string.IsNullOrEmpty(conDatas[3]))
            {
                mainDesc = string.Format(Localization.Instance[conDatas[0]], conDatas[1], Localization.Instance[conDatas[2]], saleCount, conDatas[3]);
            }
        }
    }
}

//挂售的物品
public class OnSaleGoodsMsg : IMsg
{
    /// <summary>
    /// 消息体类型
    /// </summary>                
    private NetMessageType netType;

    /// <summary>
    /// Reply after putting goods on sale. Field 3 describes the result and field 4 holds a single
    /// ShopGoods record.
    /// </summary>
    public OnSaleGoodsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance[cts[2]];
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Field 3 is a format key plus one argument, both localized. The raw argument is also
            // kept as id.
            string[] conDatas = cts[3].Split('^');
            id = conDatas[1];
            mainDesc = string.Format(Localization.Instance[conDatas[0]], Localization.Instance[conDatas[1]]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // goods is created only here, so without field 4 it stays null; when present it holds
            // exactly one entry.
            goods = new System.Collections.Generic.List<ShopGoods>();
            ShopGoods shopGood = new ShopGoods(cts[4]);
            // Field 4 is also split here to get the index key: the text before the first '~', cut
            // at the first '&'. For example, "12&3~..." gives goodidIdx "12".
            string[] str = cts[4].Split('~');
            if (str.Length > 0 && !string.IsNullOrEmpty(str[0]))
            {
                string[] indexstr = str[0].Split('&');
                if (indexstr.Length > 0 && !string.IsNullOrEmpty(indexstr[0]))
                {
                    goodidIdx = indexstr[0];
                }
            }
            // The count comes from the ShopGoods number string, which int.Parse must be able to
            // read as an integer.
            OnSaleCount = int.Parse(shopGood.number);
            optionCount = shopGood.optionNumber;
            goods.Add(shopGood);
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    public string id
    {
        get;
        private set;
    }

    public string goodidIdx
    {
        get;
        private set;
    }

    /// <summary>
    /// 挂售数量
    /// </summary>
    public int OnSaleCount
    {
        get;
        private set;
    }

    public int optionCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 挂售物品的列表
    /// </summary>
    public System.Collections.Generic.List<ShopGoods> goods
    {
        get;
        private set;
    }
}
//取消挂售的物品 或取消求购

public class CancelOnSaleGoodsMsg : IMsg
{
    private NetMessageType messageType = NetMessageType.RET_Cancel_HANGSALE;
    /// <summary>
    /// Parses the reply to cancelling a sale or purchase request: result text, the goods returned
    /// to the package, and the shop index of the cancelled entry.
    /// </summary>
    public CancelOnSaleGoodsMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        // Succeed must already be set from field 1 when this runs. On success, field 2 is a '^'
        // pair of a format key and an argument, both localized; on failure it is a single key.
        // Moving this block above field 1 would always take the failure form.
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            if (Succeed)
            {
                string[] temp = cts[2].Split('^');
                RetDesc = string.Format(Localization.Instance[temp[0]], Localization.Instance[temp[1]]);
            }
            else
            {
                RetDesc = Localization.Instance[cts[2]];
            }
        }

        // Uses the same two-part localized format as the success form of field 2.
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] conDatas = cts[3].Split('^');
            mainDesc = string.Format(Localization.Instance[conDatas[0]], Localization.Instance[conDatas[1]]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            gotGoods = new PackageGoodsInfo(cts[4]);
        }
        // shopIdx keeps the whole field, while cancleId is the text before the first '&', so
        // "12&3" gives "12".
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            shopIdx = cts[5];
            string[] indexstr = cts[5].Split('&');
            if (indexstr.Length > 0 && !string.IsNullOrEmpty(indexstr[0]))
            {
                cancleId = indexstr[0];
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_Cancel_HANGSALE; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 挂售得到的物品
    /// </summary>

    public PackageGoodsInfo gotGoods
    {
        get;
        private set;
    }


    public string shopIdx
    {
        get;
        private set;
    }

    public string cancleId
    {
        get;
        private set;
    }
}

//购买别人寄售的物品
public class BuyOnSaleGoodsMsg : IMsg
{

    /// <summary>
    /// Reply to buying another player's listing. MsgID is fixed and field 0 is not read.
    /// </summary>
    public BuyOnSaleGoodsMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance[cts[2]];
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] conDatas = cts[3].Split('^');
            // The first segment is a localized format string. Its arguments are the raw second
            // segment as {0} and the localized third segment as {1}.
            mainDesc = string.Format(Localization.Instance[conDatas[0]], conDatas[1], Localization.Instance[conDatas[2]]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // goodidIdx is field 4 up to its first '&'.
            string[] str = cts[4].Split('&');
            if (str.Length > 0 && !string.IsNullOrEmpty(str[0]))
            {
                goodidIdx = str[0];
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_BUY_HANGSALE; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    public string id
    {
        get;
        private set;
    }

    public string goodidIdx
    {
        get;
        private set;
    }

    public string content
    {
        get;
        private set;
    }

    /// <summary>
    /// 挂售数量
    /// </summary>
    public int OnSaleCount
    {
        get;
        private set;
    }

    public PackageGoodsInfo gotGoods
    {
        get;
        private set;
    }

    public System.Collections.Generic.List<ShopGoods> goods
    {
        get;
        private set;
    }
}

/// <summary>
/// 扩展仓库消息
/// 返回扩展仓库类型
/// </summary>
public class ExpendWareMsg : IMsg
{
    private NetMessageType messageType = NetMessageType.REQ_COMMON_ID;
    /// <summary>
    /// Set only when field 3 has a third segment. That segment must then name an AddType member,
    /// because Enum.Parse throws otherwise.
    /// </summary>
    public AddType Addtype;//仓库获取类型

    public ExpendWareMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            int tmpValue = int.Parse(cts[1]);
            this.Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance[cts[2]];
        }

        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            totalCount = int.Parse(cts[4]);
        }
        else
        {
            totalCount = 5;//默认是5格，如果没传，就代表大力丸扩充手段不开放
        }

        // Field 3 holds the current maximum, a cost that may carry a '~' currency key, and an
        // optional type. The currency key starts as "gold" and is localized when the text is
        // formatted.
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string cantuo = "gold";
            string[] conDatas = cts[3].Split('^');

            curMaxCount = conDatas[0];
            // With '~', the cost splits into an amount and a currency key; without it the key
            // stays "gold". For "8^50~k", curMaxCount is "8", needZs is "50" and the currency key
            // is "k".
            if (conDatas[1].Contains("~"))
            {
                string[] cc = conDatas[1].Split('~');
                needZs = cc[0];
                cantuo = cc[1];
            }
            else
            {
                needZs = conDatas[1];
            }

            // A third segment does two jobs: it is parsed as the AddType and also used as the
            // format key for the text. Without it, the fixed key "cangku23" supplies the format.
            // Either way the arguments are curMaxCount, needZs and the localized currency, as {0}
            // to {2}.
            if (conDatas.Length > 2 && !string.IsNullOrEmpty(conDatas[2]))
            {
                Addtype = (AddType)System.Enum.Parse(typeof(AddType), conDatas[2]);
                mainDesc = string.Format(Localization.Instance[conDatas[2]], curMaxCount, needZs, Localization.Instance[cantuo]);
            }
            else
            {
                mainDesc = string.Format(Localization.Instance["cangku23"], curMaxCount, needZs, Localization.Instance[cantuo]);
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return messageType; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    /// <summary>
    /// Private; used only as arguments when formatting mainDesc.
    /// </summary>
    private string curMaxCount
    {
        get;
        set;
    }

    private string needZs
    {
        get;
        set;
    }

    /// <summary>
    /// 主内容
    /// </summary>
    public string mainDesc
    {
        get;
        private set;
    }

    /// <summary>
    /// 扩展后的总个数
    /// </summary>
    public int totalCount
    {
        get;
        private set;
    }
}

/// <summary>
/// 游戏出售物品的返回协议
/// </summary>
public class SellGoodsMsg : IMsg
{
    /// <summary>
    /// Sell reply with a fixed ID. Field 2 is read the same way whatever Succeed holds.
    /// </summary>
    public SellGoodsMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {

            int tmpValue = int.Parse(cts[1]);
            Succeed = tmpValue == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Field 2 is a localized format string, a localized item key and a raw value; the last
            // two become {0} and {1}.
            string[] conDatas = cts[2].Split('^');

            RetDesc = string.Format(Localization.Instance[conDatas[0]], Localization.Instance[conDatas[1]], conDatas[2]);
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Kept as the raw id text from the reply.
            selledGoodsID = cts[3];
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.PACKAGE_SELL_PROP_GOODS_ID; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public string selledGoodsID
    {
        get;
        private set;
    }
}


/// <summary>
/// 服务器对象
/// </summary>
public class ServerMsg : IMsg
{
    /// <summary>
    /// Unlike the other messages, this one receives the raw reply and splits it on '|' itself. It
    /// then reads the usual positions: 1 for success, 2 for description, 3 for '^'-separated server
    /// records. Field 0 is not read, and MsgID is fixed.
    /// </summary>
    public ServerMsg(string content)
    {
        string[] serverLists = content.Split('|');
        if (serverLists.Length > 1 && !string.IsNullOrEmpty(serverLists[1]))
        {
            int tmpValue = int.Parse(serverLists[1]);
            this.Succeed = tmpValue == 0 ? false : true;
        }

        if (serverLists.Length > 2 && !string.IsNullOrEmpty(serverLists[2]))
        {
            RetDesc = serverLists[2];
        }

        if (serverLists.Length > 3 && !string.IsNullOrEmpty(serverLists[3]))
        {
            // Created only when field 3 is present, so ServerList stays null without it. Empty
            // records are skipped.
            ServerList = new System.Collections.Generic.List<ServerInfo>();
            string[] svrarray2 = serverLists[3].Split('^');
            for (int i = 0; svrarray2 != null && i < svrarray2.Length; i++)
            {
                if (!string.IsNullOrEmpty(svrarray2[i]))
                {
                    ServerInfo _serverInfo = new ServerInfo(svrarray2[i]);
                    ServerList.Add(_serverInfo);
                }
            }
        }
    }

    /// <summary>
    /// 消息体ID
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.REQ_SERVERLIST_ID; }
    }

    /// <summary>
    /// 是否操作成功操作成功
    /// </summary>
    public bool Succeed
    {
        get;
        set;
    }

    /// <summary>
    /// 额外的信息，一般是错误信息
    /// </summary>
    public string RetDesc
    {
        get;
        set;
    }

    public System.Collections.Generic.List<ServerInfo> ServerList
    {
        get;
        private set;
    }
}

/// <summary>
/// 服务器对象
/// </summary>
public class ServerInfo
{
    /// <summary>
    /// Parses one '~'-separated server record: name, IP, port, state, walk-server IP and port, and
    /// server id.
    /// </summary>
    public ServerInfo(string content)
    {
        string[] infos = content.Split('~');
        if (infos.Length > 0 && !string.IsNullOrEmpty(infos[0]))
        {
            Name = infos[0];
        }
        if (infos.Length > 1 && !string.IsNullOrEmpty(infos[1]))
        {
            IP = infos[1];
        }
        if (infos.Length > 2 && !string.IsNullOrEmpty(infos[2]))
        {
            Port = int.Parse(infos[2]);
        }
        if (infos.Length > 3 && !string.IsNullOrEmpty(infos[3]))
        {
            state = int.Parse(infos[3]);
        }
        if (infos.Length > 4 && !string.IsNullOrEmpty(infos[4]))
        {
            WalkServerIP = infos[4];
        }
        if (infos.Length > 5 && !string.IsNullOrEmpty(infos[5]))
        {
            WalkServerPort = int.Parse(infos[5]);
        }
        if (infos.Length > 6 && !string.IsNullOrEmpty(infos[6]))
        {
            ServerID = infos[6];
        }

        // Every server gets the same localized state text; the parsed state number does not change
        // it.
        StateDesc = Localization.Instance["server_state_new"];

        // Side effect: each saved exit-user entry whose ServerID equals this server's id has its
        // IP, walk IP and name refreshed from this record. The proxy is looked up again for every
        // record parsed. Because string equality treats two nulls as equal, a record without field
        // 6 matches entries whose ServerID is also null.
        System.Collections.Generic.List<ExitUserInfo> exitList = ProxyManager.Instance.RetrieveProxy<ExitUserProxy>().ExitUserList;
        for (int i = 0; i < exitList.Count; i++)
        {
            if (exitList[i].ServerID == ServerID)
            {
                exitList[i].ServerIP = IP;
                exitList[i].WalkIP = WalkServerIP;
                exitList[i].ServerName = Name;
            }
        }
    }

    public string Name
    {
        get;
        private set;
    }

    public string IP
    {
        get;
        private set;
    }

    public int Port
    {
        get;
        private set;
    }

    public int state
    {
        get;
        set;
    }

    public string WalkServerIP
    {
        get;
        private set;
    }

    public int WalkServerPort
    {
        get;
        private set;
    }

    public string ServerID
    {
        get;
        private set;
    }

    public string StateDesc
    {
        get;
        private set;
    }
}
