/*
 * Loads a hero's city model asynchronously and, once it arrives, parents it under this object at
 * the marker's world position and scale. Init looks the hero up by index, and InitCityPlayer uses
 * the current player's hero.
 */
using UnityEngine;

public class HeroRenderCamera : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/HeroRenderCamera";
    public Transform positonTran;
    public void Init(int heroIndex)
    {
        ModelManager.Instance.AsynLoadModel(DataManager.Instance.RetrivePlayerHeroInfo(heroIndex).CityModelPath, (npc) =>
        {
            npc.transform.parent = transform;
            npc.transform.position = positonTran.position;
            npc.transform.localScale = positonTran.localScale;
        });
    }
    public void InitCityPlayer()
    {
        ModelManager.Instance.AsynLoadModel(UserData.Instance.playerHeroInfo.CityModelPath, (npc) =>
        {
            npc.transform.parent = transform;
            npc.transform.position = positonTran.position;
            npc.transform.localScale = positonTran.localScale;
        });
    }
}
