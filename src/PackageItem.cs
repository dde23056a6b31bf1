/*
 * Shows one package slot in a multi-item scroller and plays a click effect that sends the item's
 * look command. UpdateItemView receives each slot's PackageGoodsInfo and keeps an empty slot
 * hidden. For any other slot it fills in text, badges and icons, loading the textures
 * asynchronously. The last item shown is kept in gInfo, which the click coroutine reads and which
 * decides whether the goods icon must be reloaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
// 面板单独物品
public class PackageItem : UIMultiScrollIndex
{
    public Image iconImage;
    public Image gradeImage;
    public Image authorState;
    public Image ofMinejob;
    public Button iconButton;
    public Text nameText;
    public Text countText;
    public Text lvLmitText;

    public GameObject childParent;
    public Image[] gemParents;
    public Image[] gems;

    protected float value;
    protected PackageGoodsInfo gInfo;
    protected void Awake()
    {
        // The animation starts only while the object is active, because Unity cannot run a
        // coroutine on an inactive object.
        iconButton.onClick.AddListener(delegate
        {
            if (gameObject.activeSelf)
            {
                StartCoroutine(buttonAnimation());
            }
        });
    }

    protected virtual IEnumerator buttonAnimation()
    {
        SoundManager.Instance.PickUpGoodsSound();
        value = 0;
        while (true)
        {
            // The scale grows by ten times the frame time on each frame. The button swells to
            // about 1.5 within roughly 0.05 seconds of frame time, then snaps back and sends the
            // command.
            iconButton.transform.localScale = Vector3.one + Vector3.one * (value += Time.deltaTime * 10);
            yield return null;

            if (value >= 0.5f)
            {
                iconButton.transform.localScale = Vector3.one;
                // gInfo is the last item passed to UpdateItemView with a non-empty goodsIDIdx.
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(gInfo.lookCommand);
                break;
            }
        }
    }

    public override void UpdateItemView(System.Object data)
    {
        PackageGoodsInfo info = (PackageGoodsInfo)data;
      
        // Every refresh starts from a hidden, non-clickable cell, and an empty goodsIDIdx leaves
        // it that way.
        childParent.SetActive(false);
        if (!childParent.activeSelf)
            iconButton.interactable = false;
        if (!string.IsNullOrEmpty(info.goodsIDIdx))
        {

            // All gem frames and gems are switched off first, so no gem from a previously shown
            // item stays visible.
            for (int i = 0; i < gemParents.Length; i++)
            {
                gemParents[i].enabled = false;
                gems[i].enabled = false;
            }

            childParent.SetActive(true); 
            if(childParent.activeSelf)
            iconButton.interactable = true;

            iconImage.enabled = false;
            gradeImage.enabled = false;

            // isAuthor is true for equipment that is not yet authenticated. It shows the
            // authorState marker and hides both the job marker and the gems. Otherwise the job
            // marker appears when ofJob is neither the hero's index nor -1.
            bool isAuthor = info.isEquipment && !info.isAuthorState;
            if (isAuthor)
            {
                authorState.enabled = true;
                ofMinejob.enabled = false;
            }
            else
            {
                authorState.enabled = false;
                if (info.ofJob == UserData.Instance.HeroIndex||info.ofJob==-1)
                {
                    ofMinejob.enabled = false;
                }
                else
                {
                    ofMinejob.enabled = true;
                }
            }

            ResourceUtil.AsynLoadObject(this, info.gradeIcon, texture =>
            {
                Texture2D tex = texture as Texture2D;
                Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5F, 0.5F));

                gradeImage.sprite = sp;
                gradeImage.enabled = true;
            });

            // gInfo still holds the previous item here, so the goods icon is reloaded only when
            // that icon was empty or differs. Otherwise the sprites already loaded are simply
            // re-enabled.
            if (string.IsNullOrEmpty(gInfo.goodsIcon) || !gInfo.goodsIcon.Equals(info.goodsIcon))
            {
                ResourceUtil.AsynLoadObject(this, info.goodsIcon, texture =>
                {
                    Texture2D tex = texture as Texture2D;
                    Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5F, 0.5F));

                    iconImage.sprite = sp;
                    iconImage.enabled = true;
                });
            }
            else
            {
                iconImage.enabled = true;
                gradeImage.enabled = true;
            }

            gInfo = info;
            nameText.text = gInfo.goodsName;

            // The count badge shows only for stacks above one.
            if (gInfo.goodsNum > 1)
            {
                countText.transform.parent.gameObject.SetActive(true);
                countText.text = gInfo.goodsNum.ToString();
            }
            else
            {
                countText.transform.parent.gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(gInfo.limitLevel))
            {
                lvLmitText.transform.parent.gameObject.SetActive(true);
                lvLmitText.text = gInfo.limitLevel.ToString();
            }
            else
            {
                lvLmitText.transform.parent.gameObject.SetActive(false);
            }

			//如果是鉴定的物品
            if (!isAuthor)
            {
                if (gInfo.gems != null)
                {
                    for (int i = 0; i < gInfo.gems.Length; i++)
                    {
                        EquipGemData temp = gInfo.gems[i];
                        ShowGem(temp);
                    }
                }
            }
        }
    }

    private void ShowGem(EquipGemData data)
    {
        // colorType is used as the index into both gemParents and gems, so each array needs an
        // entry for every colour value. The gem image itself stays hidden unless grade is above
        // zero and its icon has loaded.
        gemParents[(int)data.colorType].enabled = true;
        gems[(int)data.colorType].enabled = false;

		if (data.grade > 0) 
		{
			ResourceUtil.AsynLoadObject(this, data.gemIcon, texture =>
				{
					Texture2D tex = texture as Texture2D;
					Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5F, 0.5F));

					gems[(int)data.colorType].sprite = sp;
					gems[(int)data.colorType].enabled = true;
				});
		}
    }
}
