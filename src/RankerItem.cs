/*
 * A scroll-list cell for one ranked player. UpdateItemView copies the name, level, rank and value
 * text from a RankPlayerInfo and loads the avatar asynchronously. Clicking the icon requests that
 * player's equipped gear through CommunicationProxy, using the stored mRInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankerItem :UIMultiScrollIndex {
    public Button iconButton;
    public Image iconImage;
	public Text nameText;

    private RankPlayerInfo mRInfo;
	public Text plevel;
	public Text numValue;
	public Text rank;

    void Start()
    {
        iconButton.onClick.AddListener(OnClick);
    }


	public override void UpdateItemView(System.Object data)
	{
		mRInfo = (RankPlayerInfo)data;
        // Each text group is updated only when its source field is non-empty; otherwise the
        // recycled cell keeps the previous player's text.
        if(!string.IsNullOrEmpty(mRInfo.playerID))
        {
            nameText.text = mRInfo.playerName;
            plevel.text = mRInfo.playerLevel;
            rank.text = mRInfo.rank;

        }
        if(!string.IsNullOrEmpty(mRInfo.num))
        {
            // Shown as ranktype, a colon, two spaces, then the value.
            numValue.text = mRInfo.ranktype+ ":  "+mRInfo.num;
        }
        if(!string.IsNullOrEmpty(mRInfo.playerIcon))
        {
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, mRInfo.playerIcon, (UnityEngine.Object texture) =>
            {
                Texture2D loadpic = texture as Texture2D;
                Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = loadedSprite;
                iconImage.enabled = true;
            }
            );
        }


	}
    void OnClick( )
    {
        // Entries without a playerID send no request.
        if(!string.IsNullOrEmpty(mRInfo.playerID))
        {
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestEquipedEquipInfo(mRInfo.playerID);
        }

    }
}
