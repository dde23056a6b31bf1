/*
 * One pet slot in the pet list. Init fills the name and level text and loads the icon
 * asynchronously, showing it once the texture arrives. Reset hides the icon, disables the button
 * and grade image, and replaces the stored info. Clicking the slot only plays the touch sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetItem : MonoBehaviour
{
    public Button petItemButton;

    private PetListInfo pInfo;

    public Image petIcon;

    public Text nameText;

    public Text lvText;

    public Image gradeImage;


    // Use this for initialization
    void Start()
    {
        petItemButton.onClick.AddListener(ShowPetAttri);
    }


    void ShowPetAttri()
    {
        SoundManager.Instance.playTouchButtonSound();
    }
    public void Init(PetListInfo info)
    {
        nameText.text=info.petName;
        lvText.text = info.petLv;
        ResourceUtil.AsynLoadObject(this, info.iconPath,
            (texture) =>
            {
                Texture2D resTexture = texture as Texture2D;
                // The sprite spans the whole texture, pivoted at its centre.
                Sprite sprite = Sprite.Create(resTexture, new Rect(0f, 0, resTexture.width, resTexture.height), new Vector2(0.5f, 0.5f));
                petIcon.sprite = sprite;
                petIcon.enabled = true;
                petIcon.gameObject.SetActive(true);
            });
    }
    /// <summary>
    /// Unity also calls a method with this name in the editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        petIcon.gameObject.SetActive(false);
        petIcon.enabled = false;
        petItemButton.enabled = false;
        gradeImage.enabled = false;
        pInfo = new PetListInfo();
    }
}
