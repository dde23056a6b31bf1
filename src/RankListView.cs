/*
 * A ranking window with four tab buttons and a player scroller. Each tab requests one ranking type
 * from the server. Init fills the list and marks tab 0 as selected, while RefreshList refills only
 * the list. btns, hightImg and rankName are parallel arrays indexed by tab, and clicking a tab
 * restyles all of them before sending UseCmd's command.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankListView : MonoBehaviour 

{
    public const string PrefabPath = "Prefabs/Package/RankListView";

	public UIMultiScroller playerListScroller;
    public Button[] btns = new Button[ 4 ];
    public Image[] hightImg = new Image[4];
    public Button closeBtn;
    public Text[] rankName = new Text[4];
	public Text levelRank;
	public Text hostilityRank;
	public Text recoveryRank;
	public Text attackRank;
	public Text	Title;
	
	
	void Awake()
	{
		for(int i = 0; i < btns.Length; i ++)
		{
			// Copying i gives each lambda its own index. A for-loop variable is shared across
			// iterations, so capturing i directly would make every button pass btns.Length.
			int num = i;
            btns[i].onClick.AddListener(()=>{OnClick(num);});
		}
		closeBtn.onClick.AddListener(CloseView);

		Title.text = Localization.Instance["ranklisttext"];
		levelRank.text = Localization.Instance["levelRank"];
		recoveryRank.text = Localization.Instance["recoveryRank"];
		attackRank.text = Localization.Instance["attackRank"];
		hostilityRank.text = Localization.Instance["hostilityRank"];
	}
    void CloseView( )
    {
        // The view is returned to ModelManager's pool.
        ModelManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }
   void OnClick( int i)
   {

        SoundManager.Instance.playTouchButtonSound();
       // The chosen tab is disabled so it can't be clicked again, and it gets the highlight and a
       // gold label. Every other tab is re-enabled with the lighter label colour.
       for(int j = 0 ; j < btns.Length ; j ++)
       {
           if( j == i )
           {
               btns[ j ].enabled =false;
               hightImg[ j ].enabled = true;
                rankName [ j ] .color = new Color32(185,125,0,255);
           }
           else
           {
                btns[ j ].enabled = true;
                hightImg [ j ].enabled = false;
                rankName [ j ].color = new Color32(241,197,149,255);

           }
       }
       NetManager.Instance.SendBusinessContent(UseCmd(i),true);
   } 
	public void Init(RankListMsg msg)
	{
		playerListScroller.Clear();
		playerListScroller.DataCount = msg.playerList.Count;
		playerListScroller.Init();
		playerListScroller.UpdateListItem(msg.playerList);
        // Only tab 0 is styled here; the other tabs keep whatever state they already had.
        btns[0].enabled = false;
        hightImg[0].enabled = true;
        rankName [0] .color = new Color32(185,125,0,255);

	}
	public void RefreshList(RankListMsg msg)
	{
		playerListScroller.Clear();
		playerListScroller.DataCount = msg.playerList.Count;
		playerListScroller.Init();
		playerListScroller.UpdateListItem(msg.playerList);
	}

   /// <summary>
   /// Maps tab index 0 to 3 to a ranking command with a trailing space; any other index returns
   /// null.
   /// </summary>
   string UseCmd(int i)
   {
        string cmd = null;
       switch (i)
       {
           case 0:
               cmd = "ckph level ";
               break;
           case 1:
               cmd = "ckph hostility ";
               break;
           case 2:
               cmd = "ckph recovery ";
               break;
           case 3:
               cmd = "ckph attack ";
               break;
       }
       return cmd;
    
   }    
}
