/*
 * A button that requests the daily reward and shows a red marker once a set time has passed. The
 * last awakened instance is exposed through the static Instance. Setting getTime and start arms
 * the timer, Update polls it every frame, and SetRedFalse disarms it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class OpenRewardView : MonoBehaviour {

	static private OpenRewardView instance = null;
	static public OpenRewardView Instance
	{ get{ return instance; } }
	public Image red;

	
	public bool start;
	public DateTime getTime;

	void Awake()
	{
		instance = this;
		GetComponent<Button>().onClick.AddListener(OpenReward);
	}

	void OpenReward()
	{
		SoundManager.Instance.PickUpGoodsSound ();
		ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("reward_daily " + RewardBtnType.day.ToString());
	}

	public void SetRedFalse()
	{
		red.enabled = false;
		start = false;
	}
	void Start () {
	
	}

	void  Update () {
	
		if(start == true)
		{
		
			// Once the time is due, the marker is shown and start is cleared so this fires only
			// once per arming.
			if(DateTime.Now >= getTime   )
			{
			    Debug.LogError("时间到了++++++++++++++++++++++++++++++++++++++++");
				red.enabled = true;
				start = false;
			}
		}
	}

}
