/*
 * Shows the detail panel for one selected item: the result item, its liliang, zhili, mingjie,
 * naili and success-rate values, the gold cost, and one material slot per entry of materialsBK.
 * Awake clones the resultMaterial object once per background slot and keeps the clones in
 * MaterialItems in slot order, so MaterialItems[i] sits under materialsBK[i]. Init must run after
 * Awake. It fills the texts, hides the slots past the message's material count, then fills and
 * shows the rest. The operate button sends the command held by the message from the latest Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JinglianDetailView : MonoBehaviour
{
    public MaterialItem resultMaterial;

    public List<RectTransform> materialsBK;

    public Text buttonTitle;

    public Button operateButton;

    public Text needgold;

    private JinglianDetailMsg mDetailMsg;

    public Text liliang;

    public Text liliangvalue;

    public Text zhili;

    public Text zhilivalue;

    public Text mingjie;

    public Text mingjievalue;

    public Text naili;

    public Text nailivalue;

    public Text successrate;

    public Text successratevalue;

    /// <summary>
    /// Filled once in Awake and reused by every Init, with index i matching slot materialsBK[i].
    /// </summary>
    private List<MaterialItem> MaterialItems = new List<MaterialItem>();

    private void Awake()
    {
        for (int i = 0; i < this.materialsBK.Count; i++)
        {
            // Each slot gets a copy of the result item's object, so every slot has the same layout
            // and its own MaterialItem component.
            GameObject gameObject = UnityEngine.Object.Instantiate(this.resultMaterial.gameObject);
            RectTransform rectTransform = gameObject.transform as RectTransform;
            // The world position is copied first. SetParent keeps world position by default, so
            // the clone stays on the slot. Scale is reset after parenting so the parent's scale
            // does not carry over.
            rectTransform.position = this.materialsBK[i].position;
            rectTransform.SetParent(this.materialsBK[i]);
            rectTransform.localScale = Vector3.one;
            MaterialItem component = gameObject.GetComponent<MaterialItem>();
            this.MaterialItems.Add(component);
            // Clones start hidden; Init shows only the slots its message fills.
            gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        this.operateButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OperateAction));
        this.liliang.text = Localization.Instance["liliang"];
        this.zhili.text = Localization.Instance["zhiliDesc"];
        this.mingjie.text = Localization.Instance["minjieDesc"];
        this.naili.text = Localization.Instance["nailiDesc"];
        this.successrate.text = Localization.Instance["successrate"];
        this.buttonTitle.text = Localization.Instance["jluvs"];
    }

    private void OperateAction()
    {
        // Reads mDetailMsg, so it relies on Init having stored a message before the button is
        // pressed.
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(this.mDetailMsg.operateCommand.Command);
    }

    public void Init(JinglianDetailMsg detailMsg)
    {
        this.mDetailMsg = detailMsg;
        this.liliangvalue.text = this.mDetailMsg.resultGoods.liliang;
        this.zhilivalue.text = this.mDetailMsg.resultGoods.zhili;
        this.mingjievalue.text = this.mDetailMsg.resultGoods.mingjie;
        this.nailivalue.text = this.mDetailMsg.resultGoods.naili;
        this.successratevalue.text = this.mDetailMsg.resultGoods.successrate;

        // The localized label, a space, then the amount; for example label "L" and needgold "200"
        // give "L 200".
        this.needgold.text = Localization.Instance["needgold"] + " " + this.mDetailMsg.resultGoods.needgold;

        this.resultMaterial.Init(detailMsg.resultGoods);
        // Hides the unused tail slots. For example, with 4 slots and 2 materials, slots 2 and 3
        // are hidden. The next loop indexes MaterialItems by material position, so materialList is
        // expected to hold no more entries than there are slots.
        for (int i = this.mDetailMsg.materialList.Count; i < this.materialsBK.Count; i++)
        {          
            this.MaterialItems[i].gameObject.SetActive(false);

        }
        for (int j = 0; j < this.mDetailMsg.materialList.Count; j++)
        {
            // Both branches call Init with the same material; the else branch first shows a slot
            // that was hidden.
            if (this.MaterialItems[j].gameObject.activeSelf)
            {
                this.MaterialItems[j].Init(this.mDetailMsg.materialList[j]);
            }
            else
            {
                this.MaterialItems[j].gameObject.SetActive(true);
                this.MaterialItems[j].Init(this.mDetailMsg.materialList[j]);
            }
            
        }
    }
}
