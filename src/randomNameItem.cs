/*
 * A scroll-list cell showing one name string. Clicking it calls SendMessageUpwards with the name,
 * reaching any method named CurrentClickName on this object or its ancestors.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class randomNameItem : UIMultiScrollIndex {
	public Button btn;
	public Text nameText;

	private string CurrentClickName;

	// Use this for initialization
	protected void Awake()
	{
		btn.onClick.AddListener(Click);
	}

	void Click()
	{
		SendMessageUpwards ("CurrentClickName",CurrentClickName);
	}
	
	public override void UpdateItemView(System.Object data)
	{
		// The data must be a string, or the cast throws.
		CurrentClickName = (string)data;
		nameText.text = CurrentClickName;
	}
}
