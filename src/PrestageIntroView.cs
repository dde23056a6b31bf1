/*
 * Init fills the current title, intro, detail, icon and gold texts. On its first call only, it
 * also builds one PrestageKindItem per kind, spaces them evenly down itemParent and highlights the
 * first. Items call back through CancleItemHightState when one is highlighted, and through
 * currentState, reached by SendMessageUpwards, to set the state line.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrestageIntroView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/PrestageIntroView";

    public Text zjsText;
    public Text mzhjText;
    public Text mjText;
    public Text yqjzText;
    public GameObject item;
    public Transform itemParent;

    private PrestageKindItem[] items;
    public Text introText;
    public Text detailText;
    public Text[] goldTexts;
    public Text currentname;
    public Text currentstate;

    //当前的封地图片
    public Image icon;

    void Start()
    {
        zjsText.text = Localization.Instance["sw_zjs"];
        mzhjText.text = Localization.Instance["sw_mzhj"];
        mjText.text = Localization.Instance["sw_mj"];
        yqjzText.text = Localization.Instance["sw_yqjz"];
        // If the parent is narrower than one grid cell, the cell is shrunk to the parent width
        // minus 40 so it fits.
        if (itemParent.GetComponent<RectTransform>().rect.width < itemParent.GetComponent<GridLayoutGroup>().cellSize.x)
        {
            itemParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(itemParent.GetComponent<RectTransform>().rect.width - 40, itemParent.GetComponent<GridLayoutGroup>().cellSize.y);
        }
    }

    public void Init(PrestageIntroMsg msg)
    {
        currentname.text = msg.currentPrestage.stageTitle;
        // Text is indented with full-width spaces, and each literal backslash-n in the detail
        // becomes a line break followed by the same indent.
        introText.text = "　　" + msg.currentPrestage.intro;
        detailText.text = "　　" + msg.currentPrestage.detail;
        detailText.text=detailText.text.Replace("\\n", "\n　　");

        ResourceUtil.AsynLoadObject(this, msg.iconPath, (Object texture) =>
        {
            Texture2D t = texture as Texture2D;
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.6f, 0.6f));
            icon.sprite = s;
            icon.enabled = true;
        });

        // The length of goldTexts sets the count, so msg.goldNumbers needs at least that many
        // entries.
        for (int count = 0; count < goldTexts.Length; count++)
        {
            goldTexts[count].text = msg.goldNumbers[count];
        }

        // Items are built only on the first Init; later calls leave them as they are.
        if (items == null)
        {
            items = new PrestageKindItem[msg.kindsList.Count];
            RectTransform itemRect = item.transform as RectTransform;
            // Gap between items is the free height divided by count + 1. A 600-high parent with 3
            // items 100 high gives (600 - 300) / 4 = 75, so items sit at 75, 250 and 425.
            float y = (itemParent as RectTransform).rect.height - itemRect.rect.height * items.Length;

            y = y / (items.Length + 1);

            for (int count = 0; count < msg.kindsList.Count; count++)
            {
                GameObject one = GameObject.Instantiate(item) as GameObject;
                UIManager.Instance.ResetUILocalPosition(one, itemParent);
                items[count] = one.GetComponent<PrestageKindItem>();
                RectTransform tempRect = one.transform as RectTransform;
                tempRect.anchoredPosition = new Vector2(0f, y * (count + 1) + itemRect.rect.height * count);
                items[count].Init(msg.kindsList[count]);
            }

            items[0].SetHight();
        }
    }

    public void currentState(string currentStateDesc)
    {
        currentstate.text = currentStateDesc;
    }

    public void CancleItemHightState()
    {
        for (int count = 0; count < items.Length; count++)
        {
            items[count].SetGrayState();
        }
    }

    public void Create()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
