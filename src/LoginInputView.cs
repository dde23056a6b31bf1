/*
 * Account and password entry. Confirming starts AccountManager.GameLogin with ToAuth2 as its
 * callback, sets the token expiry 30 days ahead and hands the view back to UIManager; cancelling
 * only hands it back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;


public class LoginInputView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/LoginViews/LoginInputView";

    public InputField accountField;
    public InputField passwordField;
    public Button makeSureButton;
    public Button cancleButton;

    public UIMultiScroller multiScroller;
    private List<ServerInfo> serverList;

    void Awake()
    {
        makeSureButton.onClick.AddListener(SureToLogin);
        cancleButton.onClick.AddListener(Cancle);
	}

    protected void OnEnable()
    {
        
    }

    public void ShowServerList()
    {
        // Only empties the scroller; nothing refills it here.
        multiScroller.Clear();
    }

    void SureToLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        AccountManager.Instance.GameLogin(accountField.text, passwordField.text, AccountManager.Instance.ToAuth2);
        // The expiry is set as soon as the login is sent, without waiting for its result.
        AccountManager.Instance.TokenExpTime = DateTime.Now.AddDays(30);
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void Cancle()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }
}
