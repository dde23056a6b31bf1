/*
 * A pooled view that shows another player's stats by passing the state message on to its embedded
 * item view.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherPlayerStateView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/OtherPlayerStateView";

    public PlayerStateItemView playerStateItemView;

    public void Init(PlayerStateMsg msg)
    {
        playerStateItemView.Init(msg);
    }
}
