/*
 * Makes the level-set buttons listed on UserSetView behave as a single-choice group. Clicking one
 * shows only its highlight and locks its button until another item is picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSetItem : MonoBehaviour
{
    public GameObject heighImage;
    public Button levelSetButton;
    public UserSetView userSetView;

    void Start()
    {
        levelSetButton.onClick.AddListener(SelectLevel);
    }

    private void SelectLevel()
    {
        SoundManager.Instance.playTouchButtonSound();
        SingleSelectButton();
    }

    private void SingleSelectButton()
    {
        // Every item in the group is cleared, including this one, before this item's own highlight
        // is set. After this, exactly one item is selected.
        foreach (LevelSetItem item in userSetView.levelSetItems)
        {
            item.Hidden();
        }
        heighImage.gameObject.SetActive(true);
        // Making the selected button non-interactable blocks repeat clicks. Hidden makes it
        // interactable again.
        levelSetButton.interactable = false;
    }

    private void Hidden()
    {
        heighImage.gameObject.SetActive(false);
        levelSetButton.interactable = true;
    }
}
