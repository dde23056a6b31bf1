/*
 * Fills the static labels of the user settings panel once in Start from Localization, one key per
 * label. musicTitle, soundtxt and languageTxt get a full-width colon appended. playerAcount reuses
 * the playerId key, so both show the same text, and makeSureBtn and currentServer use keys that
 * differ from their field names. Every Text field must be assigned in the inspector, since each
 * one is written without a null check.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserSetText : MonoBehaviour
{
    public Text userSetTitle;
    public Text musicTitle;
    public Text gameAccountSet;
    public Text ordinaryBtn;
    public Text nightMareBtn;
    public Text hellBtn;
    public Text makeSureBtn;
    public Text playerId;
    public Text password;
    public Text email;
    public Text bindEmailText;
    public Text restPasswordText;
    public Text changeAccountText;
    public Text bindFacebookText;
    public Text leveldesc;
    public Text playerAcount;
    public Text changerole;
    public Text currentServer;
    public Text soundtxt;
    public Text languageTxt;


    // Use this for initialization
    void Start()
    {
        userSetTitle.text = Localization.Instance["userSetTitle"];
        musicTitle.text = Localization.Instance["musicTitle"] + "：";
        soundtxt.text= Localization.Instance["soundTitle"] + "：";
        languageTxt.text = Localization.Instance["language"] + "：";
        gameAccountSet.text = Localization.Instance["gameAccountSet"];
        ordinaryBtn.text = Localization.Instance["ordinaryBtn"];
        nightMareBtn.text = Localization.Instance["nightMareBtn"];
        hellBtn.text = Localization.Instance["hellBtn"];
        makeSureBtn.text = Localization.Instance["Makesure"];
        playerId.text= Localization.Instance["playerId"];
        password.text = Localization.Instance["password"];
        email.text = Localization.Instance["email"];
        bindEmailText.text= Localization.Instance["bindEmailText"];
        restPasswordText.text = Localization.Instance["restPasswordText"];
        changeAccountText.text = Localization.Instance["changeAccountText"];
        bindFacebookText.text = Localization.Instance["bindFacebookText"];
        leveldesc.text = Localization.Instance["leveldesc"];
        playerAcount.text = Localization.Instance["playerId"];
        changerole.text = Localization.Instance["changerole"];
        currentServer.text = Localization.Instance["curSer"];
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
