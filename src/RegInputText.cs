/*
 * Localizes the titles, field labels, confirm text and input prompts of the login and register
 * account panels in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegInputText : MonoBehaviour {

    public Text loginAccTitle;
    public Text registerAccTitle;
    public Text accountText;
    public Text passwordText;

    public Text makeSure;

    public Text inputAcc;
    public Text inputpwd;

    // Use this for initialization
    void Start () {
        loginAccTitle.text = Localization.Instance["loginAccTitle"];
        registerAccTitle.text = Localization.Instance["registerAccTitle"];
        accountText.text = Localization.Instance["accountText"];
        passwordText.text = Localization.Instance["passwordText"];

        // The key here is Makesure with a capital M, unlike the field name.
        makeSure.text = Localization.Instance["Makesure"];
        inputAcc.text = Localization.Instance["inputAcc"];
        inputpwd.text = Localization.Instance["inputpwd"];
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
