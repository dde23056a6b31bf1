/*
 * A scroll-list cell for one reward box. It loads the box's icon and grade images asynchronously,
 * dims them when the box is locked, and shows a lock marker and a highlight. The static
 * currentClick is shared by every cell and holds the pos of the box clicked last. On a click,
 * LookBox compares pos with currentClick to decide whether to send the box's look command, move
 * the highlight or just show a tip. UpdateItemView compares the new data with the previous
 * boxinfo, so images are reloaded only when their paths change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxRewardItem :UIMultiScrollIndex {

    public Button boxBtn;
    public Image iconImage;
	public Image gradeImage;
	public Image lockImage;
	public Image highImage;
	/// <summary>
	/// Shared by all instances. It starts at 0, so a box whose pos is 0 counts as already selected
	/// until another box is clicked.
	/// </summary>
	[HideInInspector]
	static public int currentClick = 0;
	
	private BoxRewardItemInfo boxinfo;
	
	/// <summary>
	/// Locked boxes are tinted to 60% opacity; unlocked ones use full opacity.
	/// </summary>
	private Color haslock = new Color (1,1,1,0.6f);
	private Color nolock = new Color (1,1,1,1);
	// Use this for initialization
	void Awake () 
	{
		boxBtn.onClick.AddListener(LookBox);
		highImage.enabled = false;
	}

	void LookBox()
	{
		SoundManager.Instance.PickUpGoodsSound ();
		// A locked box only shows a tip naming its pos and moves the highlight. No command is sent
		// for it.
		if(boxinfo.haslock)
		{
			ViewUtil.ShowFloatTip(string.Format(Localization.Instance["unlockbox"],boxinfo.pos.ToString()));
			if(boxinfo.pos != BoxRewardItem.currentClick)
			{
                currentClick = boxinfo.pos;
				ShowHighImage();
               
			}
		}
		else
		{
			if(boxinfo.pos != BoxRewardItem.currentClick)
			{
				// The look command is sent only when a different unlocked box is clicked. Clicking
				// the current one again shows the tip below instead.
				ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(boxinfo.lookCmd);
				
				BoxRewardItem.currentClick = boxinfo.pos;
				ShowHighImage();
			}else
			{
				ViewUtil.ShowFloatTip(Localization.Instance["hasshowcurrentmsg"]);
			}
		}

	}

	void ShowHighImage()
	{
		// Clears the highlight on every active BoxRewardItem in the scene, then lights this one,
		// so at most one highlight shows after a click.
		BoxRewardItem[] boxitems = FindObjectsOfType<BoxRewardItem>();
		for(int i = 0;i < boxitems.Length ;i++)
		{
			boxitems[i].highImage.enabled = false;
		}
		highImage.enabled = true;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public override void UpdateItemView(System.Object data)
	{
		BoxRewardItemInfo info=(BoxRewardItemInfo)data;
		
		// Reloads when there was no previous data, the previous path was empty, or the path
		// changed. A recycled cell with the same iconPath skips loading and is only retinted.
		if(boxinfo == null || string.IsNullOrEmpty(boxinfo.iconPath)||(!boxinfo.iconPath.Equals(info.iconPath)))
		{
			iconImage.enabled = false;
			ResourceUtil.AsynLoadObject(this, info.iconPath, (UnityEngine.Object texture) =>
			{
				Texture2D loadpic = texture as Texture2D;
				Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height),new Vector2(0.5f, 0.5f));
				iconImage.sprite = loadedSprite;
				if(info.haslock)
				{
					iconImage.color = haslock;
					
				}else
				{
					iconImage.color = nolock;
					
				}
				iconImage.enabled = true;
			}
			);
		}else
		{
			if(info.haslock)
			{
				iconImage.color = haslock;
				
			}else
			{
				iconImage.color = nolock;
			}
			iconImage.enabled = true;
		}

		if(boxinfo == null || string.IsNullOrEmpty(boxinfo.gradeIcon)||(!boxinfo.gradeIcon.Equals(info.gradeIcon)))
		{
			gradeImage.enabled = false;
			ResourceUtil.AsynLoadObject(this, info.gradeIcon, (UnityEngine.Object texture) =>
			{
				Texture2D loadpic = texture as Texture2D;
				Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height),new Vector2(0.5f, 0.5f));
				gradeImage.sprite = loadedSprite;
				if(info.haslock)
				{
					gradeImage.color = haslock;
					
				}else
				{
					gradeImage.color = nolock;
					
				}
				gradeImage.enabled = true;
			});
			
		}else
		{
			if(info.haslock)
			{
				gradeImage.color = haslock;
				
			}else
			{
				gradeImage.color = nolock;
				
			}
			gradeImage.enabled = true;
		}

		// The lock overlay follows the new data's haslock.
		if(info.haslock)
		{
			
			lockImage.enabled = true;
		}else
		{
			lockImage.enabled = false;
		}
		// Stored only after the comparisons above, because they must read the previous item's
		// paths.
		boxinfo = info;
		
		// isNo1 is cleared on the data object itself. A later refresh with the same object
		// therefore shows no highlight, and this branch overrides any highlight ShowHighImage set
		// on a recycled cell.
		if(boxinfo.isNo1)
		{
			highImage.enabled = true;
			boxinfo.isNo1 = false;
		}else
		{
			highImage.enabled = false;
		}
	}
}
