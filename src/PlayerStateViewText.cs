/*
 * Sets the job, faction, game level and attribute headings of the player state view from localized
 * text in Start; attriText reads the key pointTitle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStateViewText : MonoBehaviour {

    public Text jobText;
    public Text factionText;
    public Text gameLevelText;
    public Text attriText;


    // Use this for initialization
    void Start()
    {
        jobText.text = Localization.Instance["jobText"];
        factionText.text = Localization.Instance["factionText"];
        gameLevelText.text = Localization.Instance["gameLevelText"];
        attriText.text = Localization.Instance["pointTitle"];
    }
}
