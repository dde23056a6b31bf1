/*
 * Shows another player's equipment from the given message, then sends a business command for that
 * player.
 */
using UnityEngine;

public class OtherEquipView : MVCBehavior
{
    public RoleHasEquiped roleHasEquiped;

    public const string PrefabPath = "Prefabs/Package/OtherEquipView";

    public void Init(PlayerAttriMsg msg)
    {
        this.roleHasEquiped.Init(msg);
        // The command text is "lp", a space, then the player ID; for example ID 42 sends "lp 42".
        NetManager.Instance.SendBusinessContent(string.Format("lp {0}", msg.playerID), true);
    }
}
