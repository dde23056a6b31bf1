/*
 * Holds Inspector references for a pet attribute panel: a rename button, level and name texts, an
 * experience image, a life text and eight other stat texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPetAttriview : MonoBehaviour
{
    public Button changeName;

    public Text petLevl;

    public Text petName;

    public Image expImage;

    public Text lifeTxt;

    public Text powerTet;

    public Text dexTxt;

    public Text intTxt;

    public Text staTxt;

    public Text critTxt;

    public Text evaTxt;

    public Text attackTxt;

    public Text defendTxt;
    // Use this for initialization
    void Start()
    {
    }
    private void Init()
    {
    }
}
