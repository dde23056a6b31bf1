/*
 * Fills the fixed labels of the point allocation panel with localized strings, one Localization
 * key per Text field. Adding a label means adding both a field assigned on the component and a
 * lookup in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrangePointViewText : MonoBehaviour 
{
	public Text pointText ;
	public Text basicliliangText  ;
	public Text basicminjieText ;
	public Text basiczhiliText;
	public Text basicnailiText ;
	public Text gongjiliText ;
	public Text fangyuliText ;
	public Text minjieText ;
	public Text zhiliText ;
	public Text nailiText ;
	public Text liliangText;
	public Text zhaojiaText ;
	public Text mingzhongText ;
	public Text baojiText ;
	public Text duoshanText ;
	public Text resetSpendText ;
	public Text makeSure;
	public Text titleTxt ;

	/// <summary>
	/// Start runs only once in the object's life, so these labels are not looked up again after
	/// that.
	/// </summary>
	void Start()
	{
		titleTxt.text = Localization.Instance ["pointTitle"];
		pointText.text = Localization.Instance ["attritPointText"];
		basicliliangText.text = Localization.Instance ["liliang"];
		basicminjieText.text = Localization.Instance ["minjie"];
		basiczhiliText.text = Localization.Instance ["zhili"];
		basicnailiText.text = Localization.Instance ["naili"];
		gongjiliText.text = Localization.Instance ["gongjiliText"];
		fangyuliText.text = Localization.Instance ["fangyuliText"];

		minjieText.text = Localization.Instance ["minjieDesc"];
		zhiliText.text = Localization.Instance ["zhiliDesc"];
		nailiText.text = Localization.Instance ["nailiDesc"];
		liliangText.text = Localization.Instance ["liliangDesc"];
		zhaojiaText.text = Localization.Instance ["zhaojiaText"];
		mingzhongText.text = Localization.Instance ["mingzhongText"];
		baojiText.text = Localization.Instance ["baojiText"];
		duoshanText.text = Localization.Instance ["duoshanText"];
		resetSpendText.text = Localization.Instance ["resetAttritText"];
		makeSure.text = Localization.Instance ["Makesure"];
	}

}
