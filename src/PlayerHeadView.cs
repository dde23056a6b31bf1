/*
 * Shows the local player's head panel. Awake fills the HP, lan, level, experience and city from
 * UserData, loads the hero icon, and sets the name. It then hooks the icon button outside the
 * Recuit room, sets the leader marker from team data, and restores the attribute-point highlight
 * from PlayerPrefs. The refresh methods update single bars afterwards. RefreshLevel also writes
 * the level back to UserData and the account record, and turns the highlight on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHeadView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/PlayerHeadView";

    public Image iconImage;

    public Text nameText;

    public Image hpImage;

    public Image expImage;

    public Image lanImage;

    public Text levelText;

    public Button iconButton;

    public List<TeamInfo> tInfo;

    public Image isHeader;

    public bool meHeader = false;

    public GameObject twinkle;

    public Text cityName;
    void Awake()
    {
        RefreshIconInfo();

        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, UserData.Instance.playerHeroInfo.HeroIconPath, delegate (UnityEngine.Object icon)
        {
            Texture2D iconT = icon as Texture2D;
            Sprite thisSprite = Sprite.Create(iconT, new Rect(0, 0, iconT.width, iconT.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = thisSprite;
            iconImage.enabled = true;
        });

        nameText.text = UserData.Instance.UserName;

        // Outside the room with ID Recuit, tapping the icon requests the player's equipped-item
        // info.
        if (UserData.Instance.CurrentRoomID != "Recuit")
        {
            iconButton.onClick.AddListener(LookPlayerInfo);
        }
        InitMeHeader();

        // The highlight flag is stored per account under the key "hasAttPoint " followed by the
        // account; any nonzero value shows the highlight.
        if (PlayerPrefs.HasKey("hasAttPoint " + UserData.Instance.Account) && PlayerPrefs.GetInt("hasAttPoint " + UserData.Instance.Account) != 0)
        {
            twinkle.SetActive(true);
        }
        else
        {
            twinkle.SetActive(false);
        }

    }

    void InitMeHeader()
    {
        tInfo = ProxyManager.Instance.RetrieveProxy<TeamProxy>().teamInfoList;
        // Each team entry overwrites meHeader, so the last entry in the list decides the marker;
        // an empty list keeps the field's current value.
        foreach (var item in tInfo)
        {
            meHeader = !item.isHeader;
        }
        ShowIsheader(meHeader);
    }
    public void ShowIsheader(bool meHeader)
    {
        if (meHeader)
            isHeader.enabled = true;
        else
            isHeader.enabled = false;
    }
    public void RefreshIconInfo()
    {
        hpImage.fillAmount = UserData.Instance.CurrentHP;
        lanImage.fillAmount = UserData.Instance.CurrentLanPercent;
        levelText.text = UserData.Instance.Level.ToString();

        // Experience fill is the ratio of current to maximum experience; for example, 30 of 120
        // gives 0.25.
        expImage.fillAmount = (float)UserData.Instance.CurrentExp / (float)UserData.Instance.MaxEXP;
        cityName.text = ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg.SInfo.SceneName;
    }

    void LookPlayerInfo()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestEquipedEquipInfo(UserData.Instance.UserUniqueID);
    }

    public void RefreshHP(float percent)
    {
        hpImage.fillAmount = percent;
        // The HP percent is also stored back in UserData, so a later RefreshIconInfo shows the
        // same value.
        UserData.Instance.CurrentHP = percent;
    }
    public void RefreshExp(float percent)
    {
        expImage.fillAmount = percent;
    }
    public void RefreshLan(float percent)
    {
        lanImage.fillAmount = percent;
    }
    public void RefreshName()
    {
        nameText.text = UserData.Instance.UserName;
    }
    public void RefreshLevel(int level)
    {
        twinkle.SetActive(true);
        // Stores a nonzero flag so the highlight persists into the next Awake, which checks this
        // same key.
        PlayerPrefs.SetInt("hasAttPoint " + UserData.Instance.Account,5);
        UserData.Instance.Level = level;
        levelText.text = level.ToString();
        // The new level is also written to the account's record for the current role.
        AccountManager.Instance.ChangeLevelOfCharacter(UserData.Instance.CurrentRoleMsg.id.ToString(),level.ToString());
    }
    public void RefreshAttpoint(bool isShow)
    {
        twinkle.SetActive(isShow);
    }
	
	
}
