/*
 * Shows the map image and place-name labels for the scene LoadSceneUtil.NextSceneName is loading,
 * taken from DataManager's SMapData. The texture loads asynchronously while the labels are rebuilt
 * at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskMapText : MonoBehaviour {

    public Image taskImage;
	// Use this for initialization
	void Start () {
	
        SMapData m = DataManager.Instance.RetriveMapDataBySceneName(LoadSceneUtil.NextSceneName);
        ResourceUtil.AsynLoadObject(this, m.mapImagePath, (Object texture) =>
        {
            Texture2D t2d = texture as Texture2D;
            Sprite sp = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            taskImage.sprite = sp;
            taskImage.enabled = true;
        });
        // Old children are removed before the new labels are added, so only earlier labels go;
        // Destroy takes effect at frame end.
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject.Destroy(transform.GetChild(i).gameObject);
        }

        string uiPath = "UI/TaskViewUI/MapTextItem";

        foreach (KeyValuePair<string,Vector2> kvp in m.CountryNameDic)
        {
            GameObject ob = UIManager.Instance.LoadUI(uiPath);
            UIManager.Instance.ResetUILocalPosition(ob, transform);
            // Each CountryNameDic key is a localization key and its value the label's anchored
            // position.
            ob.GetComponent<RectTransform>().anchoredPosition = kvp.Value;
            ob.GetComponent<Text>().text = Localization.Instance[kvp.Key];
        }
    }
}
