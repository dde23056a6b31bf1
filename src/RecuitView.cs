/*
 * Registration scene view. Server-list events load a ServerView, and server-selection events load
 * a RegInputView initialised with the event's string; both are placed under this transform. Awake
 * adds a SphereControl to the registration panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;


public class RecuitView : MVCBehavior
{
    public GameObject initRegistPanle;
    public Transform modelAnchor;


    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool ret = false;

        switch (eventtype)
        {
            case GameEventType.GAME_REQUEST_SERVERLIST_FINISH_EVENT:
                ShowServerView();
                ret = true;
                break;
            case GameEventType.GAME_SELECT_SERVER_EVENT:
                ShowRegInputView(data as string);
                ret = true;
                break;
            default:
                break;
        }
        return ret;
    }

    private void ShowServerView()
    {
        // Unlike HeroShowViews, this loads a new ServerView on every finish event and does not
        // check for one already shown.
        UIManager.Instance.LoadUI("Prefabs/LoginViews/ServerView", (ui) =>
        {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
        });
    }

    private void ShowRegInputView(string msg)
    {
        UIManager.Instance.LoadUI("Prefabs/LoginViews/RegInputView", (GameObject ui) =>
        {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            RegInputView script = ui.GetComponent<RegInputView>();
            script.Init(msg);
        });
    }

    void Start()
    {
    }

    void Awake()
    {
        initRegistPanle.AddComponent<SphereControl>();
    }

    /// <summary>
    /// Places the player's city model at modelAnchor's world position once it has loaded and adds a
    /// CityPlayer component to it.
    /// </summary>
    void LoadModel() {
        ModelManager.Instance.AsynLoadModel(UserData.Instance.playerHeroInfo.CityModelPath, (model) =>
        {
            model.transform.position = modelAnchor.position;
            model.AddComponent<CityPlayer>();
        });
    }
}
