/*
 * Player status panel. Init fills the portrait, name, level, job, faction, game level and
 * experience from a PlayerStateMsg and forwards the message to playerStateItemView. The add
 * button's twinkle image and animation follow a per-account PlayerPrefs flag. That flag is re-read
 * on enable and on the show and point-info events, and the hide event switches the highlight off.
 * Pressing add asks PlayerStateAttriProxy for attribute point info.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStateView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/CityView/PlayerStateView";

    public Button addButton;
    public Animation addButtonAnimation;
    public Image twinkle;
    public Image iconImage;
    public Text nameLevelText;    
    public Text levelText;
    public Text jobText;
    public Text factionText;
    public Text gameLevelText;
    public Text expPercentText;
    public Image expPercentImage;
    public PlayerStateItemView playerStateItemView;

    public PlayerStateView()
    {
    }

    /// <summary>
    /// Returns false for events not handled here; the hide event stops the highlight without
    /// reading PlayerPrefs.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool Handle = true;
        switch (eventtype)
        {
            case GameEventType.GAME_ROLE_HIDE_ATT_POINT:
                twinkle.enabled = false;
                addButtonAnimation.Stop();
                break;
            case GameEventType.GAME_SHOW_ATT_POINT:
            case GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT:
                FlushAddImagePlayerStateView();
                break;
            default:
                Handle = false;
                break;
        }
        return Handle;
    }

    void FlushAddImagePlayerStateView()
    {
        // The key is "hasAttPoint " plus the account, giving one flag per account; a missing key
        // and a stored 0 both switch the highlight off.
        if (PlayerPrefs.HasKey("hasAttPoint " + UserData.Instance.Account))
        {
            if (PlayerPrefs.GetInt("hasAttPoint " + UserData.Instance.Account) != 0)
            {
                twinkle.enabled = true;
                addButtonAnimation.Play();
            }
            else
            {
                twinkle.enabled = false;
                addButtonAnimation.Stop();
            }
        }
        else
        {
            twinkle.enabled = false;
            addButtonAnimation.Stop();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Same check as FlushAddImagePlayerStateView, except that a set flag also raises
        // GAME_SHOW_ATT_POINT so other listeners are told as well.
        if (PlayerPrefs.HasKey("hasAttPoint " + UserData.Instance.Account))
        {
            if (PlayerPrefs.GetInt("hasAttPoint " + UserData.Instance.Account) != 0)
            {
                twinkle.enabled = true;
                addButtonAnimation.Play();
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ATT_POINT);
            }
            else
            {
                twinkle.enabled = false;
                addButtonAnimation.Stop();
            }
        }
        else
        {
            twinkle.enabled = false;
            addButtonAnimation.Stop();
        }
    }

    void Awake()
    {
        addButton.onClick.AddListener(Add);
    }
    void Add()
    {
        Debug.LogWarning("++++++++++++++++++++Add+++++++++++++++++++++");
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestAttriPointInfo();
    }

    public void Init(PlayerStateMsg msg)
    {
        // The portrait stays hidden until the texture loads; the callback builds a sprite that
        // covers the whole texture with a centered pivot.
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.playerIcon, delegate (Object texture)
        {
            Texture2D tem = texture as Texture2D;
            Sprite icon = Sprite.Create(tem, new Rect(0f, 0f, tem.width, tem.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = icon;
            iconImage.enabled = true;
        });
        nameLevelText.text = msg.playerName;
        levelText.text = string.Format("LV.{0}", msg.level);
        jobText.text = msg.job;
        factionText.text = msg.factionName;
        gameLevelText.text = msg.gameLevel;
        // expPercent is a 0–1 fraction: 0.456 fills the bar to 0.456, and F0 rounds 45.6 to the
        // label "46%".
        expPercentImage.fillAmount = msg.expPercent;
        expPercentText.text = string.Format("{0:F0}%", msg.expPercent * 100);
        playerStateItemView.Init(msg);
    }
}
