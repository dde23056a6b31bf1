/*
 * Writes localized place names onto EasyFontTextMesh labels in the world when the scene starts;
 * one component serves two layouts, chosen by whether gelancun is assigned.
 */
using UnityEngine;

public class RoomName : MonoBehaviour {

    public EasyFontTextMesh jiuba;
    public EasyFontTextMesh lvguan;
    public EasyFontTextMesh feiqifang;
    public EasyFontTextMesh jialidejia;
    public EasyFontTextMesh chuansong;

    public EasyFontTextMesh gelancun;

    public EasyFontTextMesh sklx1;
    public EasyFontTextMesh sklx2;
    public EasyFontTextMesh sklx3;

    public EasyFontTextMesh wolf;
    public EasyFontTextMesh Spider;

    public EasyFontTextMesh qsc1;
    public EasyFontTextMesh qsc2;

    // Use this for initialization
    void Start()
    {
        // Unity's Object bool test is false for an unassigned or destroyed reference, so when
        // gelancun is present only it is set and the other fields need not be assigned.
        if (gelancun)
        {
            gelancun.Text = Localization.Instance["n1"];
        }
        else
        {
            jiuba.Text = Localization.Instance["jb1"];
            lvguan.Text = Localization.Instance["lg1"];
            feiqifang.Text = Localization.Instance["fqfz"];
            jialidejia.Text = Localization.Instance["u_ns1"];
            chuansong.Text = Localization.Instance["hotPointTitle"];

            // All three labels share the sklx key.
            sklx1.Text = Localization.Instance["sklx"];
            sklx2.Text = Localization.Instance["sklx"];
            sklx3.Text = Localization.Instance["sklx"];

            wolf.Text = Localization.Instance["wolfhole"];
            Spider.Text = Localization.Instance["Spiderhole"];
        }
    }
}
