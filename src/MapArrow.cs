/*
 * Minimap overlay that places UI markers for the local player, teammates, doors, hot points and
 * the task target. Every position uses one mapping from world X and Z to the map rectangle, built
 * from the scene's SMapData offsets (Dvaluex, Dvaluey) and size (Mapx, Mapy), which Start loads
 * for LoadSceneUtil.NextSceneName. Update adds markers for new CityGame.doormap entries, moves and
 * blinks the player marker, and redraws teammates from TeamProxy. The task marker moves only on
 * GAME_SHOW_TASKMAP_EVENT.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapArrow : MVCBehavior
{
    RectTransform rectTransMap;
    public RectTransform cityplayer;
    public RawImage cityplayerImage;
    public RectTransform[] netplayers;
    public RawImage[] netplayerImages;
    public RectTransform doorPrefab;
    public RectTransform hotPrefab;
    public RectTransform taskTrans;
    Vector2 sceneSize;
    public RawImage taskImg;

     bool playerneedmove = true;

    GameObject player;
    /// <summary>
    /// The doors and transit point that have a marker, by name.
    /// </summary>
    HashSet<string> doorMarks = new HashSet<string>();
    List<TeamInfo> mateList;
    SMapData sMapData;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_TASKMAP_EVENT:
                ShowTaskPos((Vector2)data);
                break;
            default:
                result = false;
                break;
        }
        return result;
    }
    void Start()
    {
        rectTransMap = GetComponent<RectTransform>();
        sMapData = DataManager.Instance.RetriveMapDataBySceneName(LoadSceneUtil.NextSceneName);
        // If the lookup returned data for a different scene, the player marker stays put for the
        // life of this component, since playerneedmove is set only here.
        if (sMapData.Scenename != LoadSceneUtil.NextSceneName)
        {
            playerneedmove = false;
        }

        player = GameObject.FindGameObjectWithTag("Player");
        sceneSize = new Vector2(sMapData.Mapx, sMapData.Mapy);
    }

    void Update()
    {
        // Door and hotpoint markers are created as the scene's doors are placed, each once. A
        // marker's position is (world - Dvalue) / mapSize * mapRectSize. For example, x 150,
        // Dvaluex 100, Mapx 200 and a 400-wide rect give 100.
        foreach (var map in CityGame.doormap)
        {
            // HashSet.Add returns false for a name already seen, so each doormap entry is handled
            // once. Entries of any other type are recorded too, so they are never revisited or
            // drawn.
            if (!doorMarks.Add(map.Key))
            {
                continue;
            }
            if (map.Value.type == ModelInfo.ModelType.DOOR_TYPE)
            {
             
                // Markers are parented beside the player marker so that all of them share one
                // coordinate space.
                RectTransform trans = Instantiate(doorPrefab, cityplayer.parent.transform);
                float x = (map.Value.v2pos.x - sMapData.Dvaluex) / sceneSize.x * rectTransMap.sizeDelta.x;
                float y = (map.Value.v2pos.z - sMapData.Dvaluey) / sceneSize.y * rectTransMap.sizeDelta.y;
                trans.anchoredPosition = new Vector2(x, y);
                trans.GetComponent<RawImage>().enabled = true;

            }
            else if (map.Value.type == ModelInfo.ModelType.HOTPOINT_TYPE)
            {
                
                RectTransform trans = Instantiate(hotPrefab, cityplayer.parent.transform);
                float x = (map.Value.v2pos.x - sMapData.Dvaluex) / sceneSize.x * rectTransMap.sizeDelta.x;
                float y = (map.Value.v2pos.z - sMapData.Dvaluey) / sceneSize.y * rectTransMap.sizeDelta.y;
                trans.anchoredPosition = new Vector2(x, y);
                trans.GetComponent<RawImage>().enabled = true;

            }


        }

        if (player != null && playerneedmove)
        {
            float x = (player.transform.position.x - sMapData.Dvaluex) / sceneSize.x * rectTransMap.sizeDelta.x;
            float y = (player.transform.position.z - sMapData.Dvaluey) / sceneSize.y * rectTransMap.sizeDelta.y;
            cityplayer.anchoredPosition = new Vector2(x, y);
            // UI z rotation turns counterclockwise while world yaw turns clockwise seen from
            // above, so the yaw is negated to keep the arrow's heading.
            cityplayer.eulerAngles = new Vector3(0, 0, -player.transform.eulerAngles.y);

            // Sin(t*5)+0.5 spans -0.5 to 1.5 and Lerp clamps it to 0..1. The marker holds white
            // while the sine is below -0.5, holds clear above 0.5 and fades between, repeating
            // about every 1.26 s.
            cityplayerImage.color = Color.Lerp(Color.white, Color.clear, Mathf.Sin(Time.time * 5) + 0.5f);
        }
        ShowTeamMap();
    }


    void ShowTeamMap()
    {
        mateList = ProxyManager.Instance.RetrieveProxy<TeamProxy>().teamInfoList;
        // Every teammate marker is hidden first, so the markers of players who left the team
        // vanish on the next frame.
        foreach (RawImage rimag in netplayerImages)
        {
            rimag.enabled = false;
        }

        if (mateList.Count > 0)
        {
            // netplayers and netplayerImages are paired by index. Teammates beyond the number of
            // images get no marker.
            for (int i = 0; i < mateList.Count && i < netplayerImages.Length; i++)
            {
                float x = (mateList[i].teamMatePos.x - sMapData.Dvaluex) / sceneSize.x * rectTransMap.sizeDelta.x;
                float y = (mateList[i].teamMatePos.z - sMapData.Dvaluey) / sceneSize.y * rectTransMap.sizeDelta.y;
                netplayers[i].anchoredPosition = new Vector2(x, y);
                netplayerImages[i].enabled = true;
                netplayerImages[i].color = Color.blue;
            }
        }
    }

    public void ShowTaskPos(Vector2 data)
    {
        // The data's y is mapped with Dvaluey and Mapy, the same axis the other markers take from
        // world z.
        taskImg.enabled = false;
        float x = (data.x - sMapData.Dvaluex) / sceneSize.x * rectTransMap.sizeDelta.x;
        float y = (data.y - sMapData.Dvaluey) / sceneSize.y * rectTransMap.sizeDelta.y;
        taskTrans.anchoredPosition = new Vector2(x, y);
        taskImg.enabled = true;
    }

}
