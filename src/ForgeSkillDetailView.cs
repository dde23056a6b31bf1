/*
 * Detail panel for a selected crafting skill. Awake clones the result item once per material
 * background slot and hides the copies. Init fills the result, level, experience bar, money and
 * the first N copies from a ForgeSkillDetailMsg. The operate button sends the stored message's
 * command, so Init must have run first.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class ForgeSkillDetailView : MonoBehaviour
{
    public MaterialItem resultMaterial;
    public List<RectTransform> materialsBK;
    public Text buttonTitle;
    public Text levelText;
    public Text percent;
    public Image percentImage;
    public Button operateButton;
    public Text glodText;
    public Text diamondText;

    ForgeSkillDetailMsg mDetailMsg;

    List<MaterialItem> MaterialItems = new List<MaterialItem>();

    public ForgeView forgeView;

    public Text needStuff;

    void Awake()
    {
        // Makes one MaterialItem clone per background slot, kept in the same order as materialsBK.
        for (int i = 0; i < materialsBK.Count; i++)
        {
            GameObject prefab = GameObject.Instantiate(resultMaterial.gameObject) as GameObject;
            RectTransform rect = prefab.transform as RectTransform;
            rect.position = materialsBK[i].position;
            rect.SetParent(materialsBK[i]);
            rect.localScale = Vector3.one;
            MaterialItem mItem = prefab.GetComponent<MaterialItem>();
            MaterialItems.Add(mItem);
            prefab.SetActive(false);
        }
    }

    private void Start()
    {
        operateButton.onClick.AddListener(OperateAction);
        needStuff.text = Localization.Instance["needStuff"];
    }

    void OperateAction()
    {
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(mDetailMsg.operateCommand.Command);
    }

    public void Init(ForgeSkillDetailMsg detailMsg)
    {
        mDetailMsg = detailMsg;
        resultMaterial.Init(detailMsg.resultGoods);
        buttonTitle.text = detailMsg.operateCommand.CmdTitle;
        levelText.text = string.Format("{0}{1}", Localization.Instance["level"] + ":", detailMsg.playerLevel);
        // Unity clamps fillAmount to the range 0 to 1, and the percent label is read back from it;
        // for example, 0.456 gives "46%".
        percentImage.fillAmount = (detailMsg.currentExp / detailMsg.nextExp);
        percent.text = (percentImage.fillAmount * 100).ToString("#0") + "%";
        glodText.text = detailMsg.playerTreasuer.money;
        diamondText.text = detailMsg.playerTreasuer.diamond;

        // Hides slots past the material count. The count must not exceed the slot count, or
        // MaterialItems[i] throws in the next loop.
        for (int i = mDetailMsg.materialList.Count; i < materialsBK.Count; i++)
        {
            MaterialItems[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < mDetailMsg.materialList.Count; i++)
        {
            // Both branches end in Init; the else branch only reactivates a slot that an earlier
            // call hid.
            if (MaterialItems[i].gameObject.activeSelf)
            {
                MaterialItems[i].Init(mDetailMsg.materialList[i]);
            }
            else
            {
                MaterialItems[i].gameObject.SetActive(true);
                MaterialItems[i].Init(mDetailMsg.materialList[i]);
            }
        }
    }
}
