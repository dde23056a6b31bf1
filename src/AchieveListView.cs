/*
 * Holds the resource path of an achievement list prefab and a scroller reference; Start, Update
 * and Init have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveListView : MVCBehavior
{

    public const string PrefabPath = "Prefabs/Package/AchieveListView";

    public UIMultiScroller taskListScroller;

    // Use this for initialization
    void Start()
    {
        
    }

    void Update()
    {
    }

    public void Init()
    {

    }
}
