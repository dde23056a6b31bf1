/*
 * Localizes the team manager view's title, five further labels and two description labels in
 * Start, using keys tm55 to tm61 and addFriend.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamManagerViewText : MonoBehaviour {


    public Text descTitle;

    public Text tsdz;
    public Text tcdw;
    public Text jsdw;
    public Text lkdw;
    public Text addfriend;

    public Text right_desc;
    public Text pos_desc;

    // Use this for initialization
    void Start()
    {
        descTitle.text = Localization.Instance["tm55"];
        tsdz.text = Localization.Instance["tm58"];
        tcdw.text = Localization.Instance["tm59"];
        jsdw.text = Localization.Instance["tm60"];
        lkdw.text = Localization.Instance["tm61"];
        addfriend.text = Localization.Instance["addFriend"];
        // These two get a colon appended after the localized text.
        right_desc.text = Localization.Instance["tm57"]+":";
        pos_desc.text = Localization.Instance["tm56"] + ":";
    }
}
