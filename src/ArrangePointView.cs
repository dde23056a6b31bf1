/*
 * Drives the attribute point allocation panel. Init fills the labels from an AttriPointMsg and
 * keeps it for its command ids, and the buttons wired in Awake send reset or confirm requests
 * through PlayerStateAttriProxy or close the panel. The unspent count is saved per account in
 * PlayerPrefs, and EventCenter events show or hide the point reminder elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;
/// <summary>
/// 分配加点面板
/// </summary>

public class ArrangePointView : MonoBehaviour
{
	    public  const string PrefabPath = "Prefabs/CityView/ArrangePointView";
		public Button closeButton;
		public Text pointText;
		/// <summary>
		/// In the shown code this is written only through surpPoints, which keeps pointText in step
		/// with it.
		/// </summary>
		int spoint;
		public Text basicliliangText;
		public Text basicminjieText;
		public Text basiczhiliText;
		public Text basicnailiText;
		public Text gongjiliText;
		public Text fangyuliText;
		public Text minjieText;
		public Text zhiliText;
		public Text nailiText;
		public Text liliangText;
		public Text zhaojiaText;
		public Text mingzhongText;
		public Text baojiText;
		public Text duoshanText;
		public Button sureButton;
		public Button resetPointButton;
		public Text resetSpendText;
		/// <summary>
		/// Kept from Init for the reset and confirm command ids, so Init must run before either
		/// button is pressed.
		/// </summary>
		AttriPointMsg mPointMsg;
		public PointCell licell;
		public PointCell mincell;
		public PointCell zhicell;
		public PointCell naicell;

		public int surpPoints
		{
			get
			{
				return spoint;
			}
			set
			{
				spoint = value;
				pointText.text = spoint.ToString ();
			}
		}

		void Awake()
		{
			resetPointButton.onClick.AddListener (ResetPointAction);

			sureButton.onClick.AddListener (SureButtonAction);

			closeButton.onClick.AddListener (CloseAction);

		}

		void ResetPointAction()
		{
			SoundManager.Instance.playTouchButtonSound ();
			ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy> ().ResetPoints (mPointMsg.resetCommand.Command);
		}

		void SureButtonAction()
		{
			SoundManager.Instance.playTouchButtonSound ();
			// With no points left the stored count becomes 0 and the reminder events fire;
			// otherwise the remaining count is stored. This runs before the check below, so it
			// happens even when nothing was allocated.
			if (spoint == 0) {
				PlayerPrefs.SetInt ("hasAttPoint " + UserData.Instance.Account, 0);
				EventCenter.HandleGameEvent (GameEventType.GAME_ROLE_HIDE_ATT_POINT, null);
                EventCenter.HandleGameEvent(GameEventType.GAME_ROLE_HIDE_ROLE_POINT, null); 
				EventCenter.HandleGameEvent (GameEventType.GAME_CITYVIEW_HIDE_ATT_POINT, null);
			} else {
				PlayerPrefs.SetInt ("hasAttPoint " + UserData.Instance.Account, spoint);
			}
			// The confirm request goes out only if at least one cell has a positive newNumber;
			// with all four at zero the player just gets the floatText12 tip.
			if (licell.newNumber > 0 || mincell.newNumber > 0 || zhicell.newNumber > 0 || naicell.newNumber > 0) {

				ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy> ().SurePoints (mPointMsg.sureCommand.Command,
			                                      licell.newNumber, mincell.newNumber, zhicell.newNumber, naicell.newNumber);
			} else {
				ViewUtil.ShowFloatTip (Localization.Instance ["floatText12"]);
			}
		}

		void CloseAction()
		{
			SoundManager.Instance.playTouchButtonSound ();
			// Leaving with points unspent stores the count and re-raises the reminder before the
			// panel is handed back to UIManager.
			if (spoint != 0) {
				PlayerPrefs.SetInt ("hasAttPoint " + UserData.Instance.Account, spoint);
				EventCenter.HandleGameEvent (GameEventType.GAME_SHOW_ATT_POINT, null);
			}
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
		}

		public void Init(AttriPointMsg msg)
		{
			mPointMsg = msg;

			pointText.text = msg.existPoints.ToString ();
			basicliliangText.text = msg.basicLiliang;
			basicminjieText.text = msg.basicMinjie;
			basiczhiliText.text = msg.basicZhili;
			basicnailiText.text = msg.basicNaili;
			gongjiliText.text = msg.gongjili;
			fangyuliText.text = msg.fangyuli;
			minjieText.text = msg.minjie;
			zhiliText.text = msg.zhili;
			nailiText.text = msg.naili;
			liliangText.text = msg.liliang;
			zhaojiaText.text = msg.zhaojia;
			mingzhongText.text = msg.mingzhong;
			baojiText.text = msg.baoji;
			duoshanText.text = msg.duoshan;
			resetSpendText.text = msg.resetSpend;
			surpPoints = msg.existPoints;
			licell.Reset ();
			mincell.Reset ();
			zhicell.Reset ();
			naicell.Reset ();
		}
}
