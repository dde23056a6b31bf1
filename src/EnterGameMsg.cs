/*
 * Parses a server reply, given as positional string fields, for entering the game. Fields 0 to 2
 * hold the message type, the success flag and the return text. Later fields are either written
 * straight into the UserData singleton or kept as a SceneInfo and a set of CommandInfo refresh
 * commands. SceneInfo parses field 6 further, splitting it by '^' and '~', and it also writes the
 * scene, room and area ids and the background music into UserData. Building this message therefore
 * changes shared player state as a side effect, before any caller reads its properties.
 */
using System;
using System.Globalization;
/// <summary>
/// 进入游戏的信息
/// </summary>
public class EnterGameMsg : IMsg
{
    private NetMessageType type;


    #region Constructor Method
    public EnterGameMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero integer counts as success and "0" as failure. A field that is not a
            // number makes int.Parse throw a FormatException, so construction fails.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The text is localized only when it is a known key. For example, a key found in
            // contentKeyValueDic is replaced by its translation, while an unknown string such as a
            // plain sentence is kept exactly as sent.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                RetDesc = Localization.Instance[cts[2]];
            }
            else RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // The unique id is handed to UserData and is not kept on this message.
            UserData.Instance.SetUserUniqueID(cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Parsed with the invariant culture's decimal separator, which the server sends.
            UserData.Instance.CurrentHP = float.Parse(cts[4], CultureInfo.InvariantCulture);//当前生命
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // Like the HP, this value goes only to UserData.
            UserData.Instance.CurrentLanPercent = float.Parse(cts[5]);//当前蓝量
        }

        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))//进入场景
        {
            // SceneInfo writes into UserData while it is being constructed, so parsing this field
            // also updates the current scene, room, area and music.
            SInfo = new SceneInfo(cts[6]);
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))//刷新附属状态指令
        {
            // The '^'-separated slots map by position to eight commands in a fixed order. An empty
            // slot leaves its property null. For example, "a^^c" sets the left-panel and monster
            // commands but leaves the NPC command null.
            string[] strTemp = cts[7].Split('^');
            if (strTemp.Length > 0 && !string.IsNullOrEmpty(strTemp[0]))//左侧人物简介
            {
                RefreshLeftPInfoCommond = new CommandInfo(strTemp[0]);
            }
            if (strTemp.Length > 1 && !string.IsNullOrEmpty(strTemp[1]))
            {
                RefreshNpcsInfoCommond = new CommandInfo(strTemp[1]);
            }
            if (strTemp.Length > 2 && !string.IsNullOrEmpty(strTemp[2]))
            {
                RefreshMonstorsInfoCommond = new CommandInfo(strTemp[2]);
            }
            if (strTemp.Length > 3 && !string.IsNullOrEmpty(strTemp[3]))
            {
                RefreshOtherPlayerCommond = new CommandInfo(strTemp[3]);
            }
            if (strTemp.Length > 4 && !string.IsNullOrEmpty(strTemp[4]))
            {
                RefreshDoorsCommond = new CommandInfo(strTemp[4]);
            }
            if (strTemp.Length > 5 && !string.IsNullOrEmpty(strTemp[5]))
            {
                RefreshTransitPointCommond = new CommandInfo(strTemp[5]);
            }
            if (strTemp.Length > 6 && !string.IsNullOrEmpty(strTemp[6]))
            {
                RefreshSceneGoodsCommond = new CommandInfo(strTemp[6]);
            }
            if(strTemp.Length > 7 && !string.IsNullOrEmpty(strTemp[7]))
            {
                RefreshRoomsCommand = new CommandInfo(strTemp[7]);
            }
            
        }
    }
    #endregion

    #region implement interface
    /// <summary>
    /// 发送消息类型
    /// </summary>
    public NetMessageType MsgID
    {
        // When field 0 was missing or empty, this returns the enum's default value.
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    #endregion
    /// <summary>
    /// 场景信息
    /// </summary>
    public SceneInfo SInfo { get;private set; }
    /// <summary>
    /// 指令性刷新人物简介
    /// </summary>
    public CommandInfo RefreshLeftPInfoCommond { get; private set; }
    /// <summary>
    /// 指令性刷新NPC
    /// </summary>
    public CommandInfo RefreshNpcsInfoCommond { get; private set; }
    /// <summary>
    /// 指令性刷新怪物
    /// </summary>
    public CommandInfo RefreshMonstorsInfoCommond { get; private set; }
    /// <summary>
    /// 指令性刷新玩家
    /// </summary>
    public CommandInfo RefreshOtherPlayerCommond { get; private set; }
    /// <summary>
    /// 指令性刷新门
    /// </summary>
    public CommandInfo RefreshDoorsCommond { get; private set; }
    /// <summary>
    /// 指令性传送点
    /// </summary>
    public CommandInfo RefreshTransitPointCommond { get; private set; }
    /// <summary>
    /// 指令性场景物品
    /// </summary>
    public CommandInfo RefreshSceneGoodsCommond { get; private set; }
    /// <summary>
    /// 指令性间信息
    /// </summary>
    public CommandInfo RefreshRoomsCommand { get; private set; }

}

/// <summary>
/// 房间信息
/// </summary>
public class SceneInfo
{
    /// <summary>
    /// The content is split by '^'. Slot 0 is the name key, slot 1 is the scene id, slot 2 is the
    /// music, slot 3 is a '~' block of position data and slot 4 is the area id.
    /// </summary>
    public SceneInfo(string content)
    {
        string[] strTemp = content.Split('^');
        if(strTemp.Length>0 && !string.IsNullOrEmpty(strTemp[0]))
        {
            if (strTemp[0].Contains("-"))//房间名称-地图编号/格式
            {
                // Only the second '-' segment is used as the localization key. For example,
                // "a-b-c" looks up "b".
                SceneName = Localization.Instance[strTemp[0].Split('-')[1]];
            }
            else
                SceneName = Localization.Instance[strTemp[0]];
        }
        else
        {
            // A missing name or scene id is only logged. Parsing continues and the property stays
            // null.
            Debug.LogError("缺少房间id=key对应房间名字");
        }
        if(strTemp.Length>1 && !string.IsNullOrEmpty(strTemp[1]))
        {
            SceneID = strTemp[1];
        }
        else
        {
            Debug.LogError("缺少场景 SceneID=房间所处scene");
        }
        if(strTemp.Length>2&&!string.IsNullOrEmpty(strTemp[2]))
        {
            SceneMusic = strTemp[2];
            // The music is also published to UserData.BkMusic so that others can read it as the
            // background track.
            UserData.Instance.BkMusic = SceneMusic;
        }
        if (strTemp.Length > 3 && !string.IsNullOrEmpty(strTemp[3]))
        {
            string[] BInfo = strTemp[3].Split('~');
            if (BInfo.Length>0 && !string.IsNullOrEmpty(BInfo[0]))
            {
                // The same first value becomes both UserData's scene id and this object's
                // CurrentSceneName.
                UserData.Instance.CurrentSceneID = BInfo[0];//当前场景id
                CurrentSceneName=BInfo[0];//当前场景名字
            }
            if (BInfo.Length > 1 && !string.IsNullOrEmpty(BInfo[1]))
            {
                UserData.Instance.CurrentRoomID = BInfo[1];//当前房间ID
            }
            if (BInfo.Length > 2 && !string.IsNullOrEmpty(BInfo[2]))
            {
                // This slot must be an integer, or int.Parse throws.
                LastRoomIndex = int.Parse(BInfo[2]);
            }
            if (BInfo.Length > 3 && !string.IsNullOrEmpty(BInfo[3]))
            {
                CurrentMapKey = BInfo[3];//当前地图显示块key
                // The map key must contain at least one '/'. Its second segment becomes roomID, so
                // for example "m/7" gives "7".
                string[] CInfo = BInfo[3].Split('/');
                roomID = CInfo[1];
            }
        }
        if (strTemp.Length > 4 && !string.IsNullOrEmpty(strTemp[4]))
        {
            UserData.Instance.AreaId = strTemp[4];//地区编号
        }
    }
    /// <summary>
    /// 场景名字
    /// </summary>
    public string SceneName { get; private set; }
    /// <summary>
    /// 场景ID
    /// </summary>
    public string SceneID { get; private set; }
    /// <summary>
    /// 场景音乐
    /// </summary>
    public string SceneMusic { get; private set; }
    /// <summary>
    /// 当前场景名
    /// </summary>
    public string CurrentSceneName { get; private set; }
    /// <summary>
    /// 上次房间ID
    /// </summary>
    public int LastRoomIndex { get; private set; }
    /// <summary>
    /// 当前房间地图key
    /// </summary>
    public string CurrentMapKey { get; private set; }

    /// <summary>
    /// 当前房间编号
    /// </summary>
    public string roomID { get; private set; }


    /// <summary>
    /// 刷新战区编号
    /// </summary>
    public string RefreshRoomAreaId { get; private set; }
}
