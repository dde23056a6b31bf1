/*
 * Head panel for the touched target. TouchTargetInfo carries the target's icon path, name, level,
 * HP fraction, ID and kind. RefreshTargetInfo shows HP, name and level for monsters and other
 * players, or only the name for city NPCs, and keeps the info for the other methods. CheckHidden
 * closes the panel, and UpdateHP changes the HP bar by ID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class TouchTargetInfo
{
    public enum TargetType
    {
        CITY_NPC_TYPE,
        MONSTER_TYPE,
        NETPLAYER_TYPE
    }

    public string iconPath;
    public string targetName;
    public string targetLevel;
    public float hpPercent;
    public string targetID;
    public TargetType tType;
}

public class TargetHeadView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/TargetHeadView";    
    public Image iconImage;
    public Text npcNameText;
    public Text otherNameText;    
    public Image hpImage;
    public GameObject npcInfoOB;
    public GameObject otherInfoOB;
    public Button iconButton;

    TouchTargetInfo targetInfo;
    public Text lvText;
    void Awake()
    {
       // Outside the "Recuit" room, the icon button asks for the equipped gear of a target that is
       // another player.
       if(UserData.Instance.CurrentRoomID != "Recuit")
        {
            iconButton.onClick.AddListener(LookAttriAction);
        }
    }

    void LookAttriAction()
    {
        if (targetInfo.tType == TouchTargetInfo.TargetType.NETPLAYER_TYPE)
        {
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestEquipedEquipInfo(targetInfo.targetID);
        }
    }


    public void RefreshTargetInfo(TouchTargetInfo info)
    {        
        if (info.tType == TouchTargetInfo.TargetType.MONSTER_TYPE || info.tType == TouchTargetInfo.TargetType.NETPLAYER_TYPE)
        {
            npcInfoOB.SetActive(false);
            otherInfoOB.SetActive(true);
            hpImage.fillAmount = info.hpPercent;
            otherNameText.text = info.targetName;
            // The level has no separator: a targetLevel of "12" becomes "LV12".
            lvText.text = string.Format("LV{0}",info.targetLevel);
        }
        else
        {
            npcInfoOB.SetActive(true);
            otherInfoOB.SetActive(false);
            npcNameText.text = info.targetName;
        }

        // The icon loads only for the first target or when the path changes; while it loads, the
        // image stays hidden.
        if (targetInfo == null || !targetInfo.iconPath.Equals(info.iconPath))
        {
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, info.iconPath, delegate (UnityEngine.Object icon)
            {
                Texture2D texture = icon as Texture2D;
                Sprite tem = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = tem;
                iconImage.enabled = true;
            });
        }
        
        // CheckHidden, UpdateHP and the icon click all read this, so RefreshTargetInfo must run
        // first.
        targetInfo = info;
    }

    public void CheckHidden(string playerID)//由于playerID可以为空，因此需要特别判断
    {
        // A non-empty ID closes the panel only when it is the current target's, after raising
        // GAME_RESET_TARGET_EVENT.
        if (string.IsNullOrEmpty(playerID) || targetInfo.targetID.Equals(playerID))
        {
            EventCenter.HandleGameEvent(GameEventType.GAME_RESET_TARGET_EVENT);
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
    }

    public void UpdateHP(Dictionary<string,float> dic)
    {
        // Only the entry keyed by the current target's ID changes the bar; all other entries are
        // ignored.
        foreach(KeyValuePair<string,float> model in dic)
        {
            if(targetInfo.targetID.Equals(model.Key))
            {
                hpImage.fillAmount = model.Value;
                break;
            }
        }
    }
}
