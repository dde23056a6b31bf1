/*
 * Shows one equipped-item slot for a body position. Init fills the position label, durability
 * text, grade and item icons, and gem slots from an EquipedEquipInfo and keeps that info. A click
 * plays a short grow animation and then sends the info's command through SembleNotifyProxy. Reset
 * blanks the slot, and ResetRepair blanks only the durability text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EquipedItem : MonoBehaviour
{
    public Button equipButton;
    public Text buwei;
    public Image equipIcon;
    public Image gradeImage;
    public Image[] gemParents;
    public Image[] gems;
    public Image equipBg;
    public Text naijiuT;
    /// <summary>
    /// Scale offset that buttonAnimation grows from 0 up to at least 0.5.
    /// </summary>
    private float value;
    /// <summary>
    /// Info from the last Init; the click animation sends its command.
    /// </summary>
    private EquipedEquipInfo eInfo;

    protected void Awake()
    {
        this.equipButton.onClick.AddListener(delegate
        {
            // StartCoroutine cannot run on an inactive object, so clicks are ignored while the
            // slot is hidden.
            if (base.gameObject.activeSelf)
            {
                base.StartCoroutine(this.buttonAnimation());
            }
        });
    }

    private IEnumerator buttonAnimation()
    {
        SoundManager.Instance.PickUpGoodsSound();
        this.value = 0f;
        // Grows by ten times the frame time each frame. At 60 fps that is about 0.167 per frame,
        // so the scale goes 1.167, 1.333, 1.5 and the loop ends after three frames.
        do
        {
            this.equipButton.transform.localScale = Vector3.one + Vector3.one * (value += Time.deltaTime * 10f);
            yield return null;
        }
        while (!(value >= 0.5f));
        this.equipButton.transform.localScale = Vector3.one;
        // The command is sent only after the animation finishes, using the eInfo stored by the
        // last Init.
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(eInfo.command);
        yield break;
    }

    public void Init(int pos, EquipedEquipInfo info)
    {
        if (this.buwei != null)
        {
            this.buwei.text = Localization.Instance[((NumberStringTranslateUtil.BodyPosition)pos).ToString()];
        }
        // Full durability (100) or a null value hides the text. Below 30 is red and 30 to 59 is
        // yellow; any other shown value keeps the colour the text already had.
        if (info.naiJiu != null && int.Parse(info.naiJiu) != 100)
        {
            this.naijiuT.enabled = true;
            if (int.Parse(info.naiJiu) < 30)
            {
                this.naijiuT.color = Color.red;
            }
            else if (int.Parse(info.naiJiu) < 60)
            {
                this.naijiuT.color = Color.yellow;
            }
        }
        else
        {
            this.naijiuT.enabled = false;
        }
        this.naijiuT.text = info.naiJiu + "%";
        // All gem slots are cleared first; gems must be at least as long as gemParents.
        for (int i = 0; i < this.gemParents.Length; i++)
        {
            this.gemParents[i].enabled = false;
            this.gems[i].enabled = false;
        }
        // An empty equipID means nothing is equipped: no icons, no click, and the background
        // shown.
        if (string.IsNullOrEmpty(info.equipID))
        {
            this.equipIcon.enabled = false;
            this.equipButton.enabled = false;
            this.gradeImage.enabled = false;
            this.equipBg.enabled = true;
        }
        else
        {
            this.equipIcon.gameObject.SetActive(true);
            this.equipButton.enabled = true;
            this.gradeImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, info.gradeIcon, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.gradeImage.sprite = s;
                this.gradeImage.enabled = true;
            });
            this.equipIcon.enabled = false;
            ResourceUtil.AsynLoadObject(this, info.iconPath, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.equipIcon.sprite = s;
                this.equipIcon.enabled = true;
                // The background is hidden only once the item icon has loaded.
                this.equipBg.enabled = false;
            });

            if (info.gems != null)
            {
                for (int j = 0; j < info.gems.Length; j++)
                {
                    // gdata is declared inside the loop, so each callback captures its own gem;
                    // its colorType picks the slot.
                    EquipGemData gdata = info.gems[j];
                    this.gemParents[(int)gdata.colorType].enabled = true;
                    this.gems[(int)gdata.colorType].enabled = false;
                    if (gdata.grade > 0)
                    {
                        ResourceUtil.AsynLoadObject(this, gdata.gemIcon, texture =>
                        {
                            Texture2D texture2D = texture as Texture2D;
                            Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                            this.gems[(int)gdata.colorType].sprite = s;
                            this.gems[(int)gdata.colorType].enabled = true;
                        });
                    }
                }
            }
        }
        this.eInfo = info;
    }

    public void Reset()
    {
        this.equipBg.enabled = true;
        this.equipIcon.gameObject.SetActive(false);
        this.naijiuT.text = string.Empty;
        this.equipIcon.enabled = false;
        this.equipButton.enabled = false;
        this.gradeImage.enabled = false;
        // Clears the stored info. The durability text is emptied, but its enabled state is left as
        // it was.
        this.eInfo = default(EquipedEquipInfo);
    }

    public void ResetRepair()
    {
        this.naijiuT.text = string.Empty;
    }
}
