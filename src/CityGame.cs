using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world of a city scene. When the scene starts it asks for the scene's models and logs into
/// its room on the walk server; it places the NPCs, doors, transit point and goods as the replies
/// come, keeps each by its id and removes it when the server clears it. The monsters and other
/// players are OtherNpcController's.
/// </summary>
public class CityGame : MVCBehavior
{
    /// <summary>
    /// The scene's doors and transit point, by name, for the minimap.
    /// </summary>
    public static Dictionary<string, ModelTypeAndVector3> doormap = new Dictionary<string, ModelTypeAndVector3>();

    private const string DoorPrefabPath = "Prefabs/Effects/door_Effect_to_0Vallage";

    /// <summary>
    /// Where the scene's doors stand, by the door's position index.
    /// </summary>
    public Transform[] doorPoints;

    /// <summary>
    /// Where the scene's transit point stands.
    /// </summary>
    public Transform hotPoint;

    private Dictionary<string, GameObject> models = new Dictionary<string, GameObject>();

    void Start()
    {
        doormap.Clear();
        ProxyManager.Instance.RetrieveProxy<SceneInfoProxy>().RequestSceneInfo();
        ProxyManager.Instance.RetrieveProxy<LoginProxy>().ConnectWalkServer();
    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        switch (eventtype)
        {
            case GameEventType.GAME_CITY_REFRESH_NPCS_INFO_EVENT:
                ((SceneNpcsMsg)data).SNpcList.ForEach(CreateNpc);
                return true;
            case GameEventType.GAME_CITY_REFRESH_DOORS_EVENT:
                foreach (DoorInfo door in ((SceneDoorsMsg)data).doorInfos)
                {
                    if (door.posIndex < doorPoints.Length)
                    {
                        CreateDoor(door.doorName, door.doorCmd, door.doorPrefabKey ?? DoorPrefabPath, doorPoints[door.posIndex].position, ModelInfo.ModelType.DOOR_TYPE);
                    }
                }
                return true;
            case GameEventType.GAME_CITY_REFRESH_TRANSIT_POINT_EVENT:
                foreach (TransitPointInfo point in ((SceneTransitPointMsg)data).hotPointInfos)
                {
                    CreateDoor(point.doorName, point.doorCmd, DoorPrefabPath, hotPoint.position, ModelInfo.ModelType.HOTPOINT_TYPE);
                }
                return true;
            case GameEventType.GAME_CITY_REFRESH_GOODS_EVENT:
                ((SceneGoodsMsg)data).sGoodsInfos.ForEach(CreateGoods);
                return true;
            case GameEventType.NOTIFY_SCENE_NPC_REMOVE_EVENT:
            case GameEventType.NOTIFY_SCENE_GOODS_REMOVE_EVENT:
            case GameEventType.GAME_CITY_REMOVE_GOODS_EVENT:
                RemoveModel(data as string);
                return true;
        }
        return false;
    }

    /// <summary>
    /// The model placed under the id, or null when there is none.
    /// </summary>
    public Transform SearchModel(string uniqueID)
    {
        GameObject model;
        if (uniqueID != null && models.TryGetValue(uniqueID, out model) && model != null)
        {
            return model.transform;
        }
        return null;
    }

    private void CreateNpc(SceneNpcInfo npc)
    {
        NPCHeroInfo heroInfo = DataManager.Instance.RetriveNpcByModelKey(npc.ModelIDKey);
        if (heroInfo == null)
        {
            return;
        }
        Place(npc.NpcID, heroInfo.CityModelPath, npc.NpcPos, (GameObject model) =>
        {
            model.tag = "CityNpc";
            NPCTrigger trigger = model.GetComponent<NPCTrigger>();
            if (trigger == null)
            {
                trigger = model.AddComponent<NPCTrigger>();
            }
            trigger.Init(npc);
            ViewUtil.ShowMonsterName(model.transform, npc.NpcName, heroInfo.ModelHeigh, npc.NpcID, false, 1f, -1, null);
            FollowStateInfo stateInfo = new FollowStateInfo();
            stateInfo.uniqueID = npc.NpcID;
            stateInfo.modelHeight = heroInfo.ModelHeigh;
            stateInfo.stateList = new List<NpcStateInfo>();
            stateInfo.stateList.Add(new NpcStateInfo(npc.NStateType));
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT, stateInfo);
        });
    }

    private void CreateDoor(string doorName, CommandInfo cmd, string prefabPath, Vector3 position, ModelInfo.ModelType type)
    {
        doormap[doorName] = new ModelTypeAndVector3(type, position);
        Place(doorName, prefabPath, position, (GameObject model) =>
        {
            DoorTrigger door = model.GetComponent<DoorTrigger>();
            if (door == null)
            {
                door = model.AddComponent<DoorTrigger>();
            }
            door.Init(cmd, doorName, type);
        });
    }

    private void CreateGoods(SGoodsInfo goods)
    {
        Place(goods.goodsID, goods.modelPath, goods.goodsPos, (GameObject model) =>
        {
            GoodsTrigger trigger = model.GetComponent<GoodsTrigger>();
            if (trigger == null)
            {
                trigger = model.AddComponent<GoodsTrigger>();
            }
            trigger.Init(goods);
            ViewUtil.ShowMonsterName(model.transform, goods.goodsName, 0.5f, goods.goodsID, false, 1f, -1, null);
        });
    }

    /// <summary>
    /// Loads the model into the scene at the position; a model already placed under the id gives
    /// way to it.
    /// </summary>
    private void Place(string id, string prefabPath, Vector3 position, System.Action<GameObject> placed)
    {
        RemoveModel(id);
        ModelManager.Instance.AsynLoadModel(prefabPath, (GameObject model) =>
        {
            model.transform.SetParent(transform);
            model.transform.position = position;
            models[id] = model;
            placed(model);
        });
    }

    private void RemoveModel(string id)
    {
        GameObject model;
        if (id != null && models.TryGetValue(id, out model))
        {
            models.Remove(id);
            if (model != null)
            {
                Destroy(model);
            }
        }
    }
}
