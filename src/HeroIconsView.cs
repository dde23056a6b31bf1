/*
 * Hero selection icons: clicking one shows only that icon's image and raises
 * GAME_LOGIN_CHOOSE_HERO_EVENT with its index.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroIconsView : MonoBehaviour
{
    public Button[] iconButtons;
    public Image[] iconImages;

    void Awake()
    {
        for (int i = 0; i < iconButtons.Length; i++)
        {
            EventListener.Get(iconButtons[i].gameObject).onClick = OnClickIcon;
        }
    }

    void OnClickIcon(GameObject ob)
    {
        SoundManager.Instance.playTouchButtonSound();
        // The index is parsed from the clicked button's GameObject name, so each button must be
        // named with an integer that matches its position in iconImages, such as "2" for the
        // third.
        int index = int.Parse(ob.name);
        for (int i = 0; i < iconImages.Length; i++)
        {
            if (i == index)
            {
                iconImages[i].enabled = true;
            }
            else
            {
                iconImages[i].enabled = false;
            }
        }
        EventCenter.HandleGameEvent(GameEventType.GAME_LOGIN_CHOOSE_HERO_EVENT, index);
    }

    public void ShowRandomHero()
    {
        int index = UnityEngine.Random.Range(0, iconButtons.Length);
        OnClickIcon(iconButtons[index].gameObject);
    }

}
