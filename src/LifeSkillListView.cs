/*
 * Lists life skills and shows one skill's details. Init rebuilds the scroller from the message and
 * requests the first skill's look command. HandleEvent passes each skill-detail event's payload to
 * the detail view.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeSkillListView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/LifeSkillListView";

    public Button closeButton;

    public UIMultiScroller skillMultiScroller;

    public LifeSkillDetailView skillDetailView;

    private LifeSkillListMsg mSkillListMsg;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = false;
        switch (eventtype)
        {
            // Only this event is handled; every other event returns false.
            case GameEventType.GAME_SHOW_ONE_LIFE_SKILL_ORIGIN_VENT:
                this.HandleRefreshSkillDetail(data);
                result = true;
                break;
        }
        return result;
    }

    private void HandleRefreshSkillDetail(object data)
    {
        // Cast with as, so a payload of another type reaches the detail view as null.
        this.skillDetailView.Init(data as LifeSkillDetailMsg);
    }

    private void Start()
    {
        this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
       
    }

    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Hands this object to UIManager.Enqueue under the same path string as PrefabPath.
        UIManager.Instance.Enqueue("Prefabs/Package/LifeSkillListView", base.gameObject);
    }

    public void Init(LifeSkillListMsg msg)
    {
        // Clear, set DataCount, Init, then push the items, in that order.
        this.skillMultiScroller.Clear();
        this.skillMultiScroller.DataCount = msg.skillList.Count;
        this.skillMultiScroller.Init();
        this.skillMultiScroller.UpdateListItem(msg.skillList);
        // Requests the first skill's details so the panel is filled without a click. An empty list
        // sends nothing.
        if (msg.skillList.Count > 0)
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(msg.skillList[0].LookCommand.Command);
        }
    }
}
