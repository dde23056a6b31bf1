/*
 * A reward popup with a title, an item scroller, and experience and gold displays. The close
 * button returns the object to UIManager's pool under PrefabPath.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetReward : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Reward/GetReward";
    public Text Title;
    public Button close;
    public UIMultiScroller getGoodListScroller;
    public Image expImage;
    public Text exp;
    public Image goldImage;
    public Text gold;
    
    void Awake ()
    {
        close.onClick.AddListener (Close);
    }
    void Close()
    {
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }
    void Start ()
    {
    }

    void Update ()
    {

    }
}
