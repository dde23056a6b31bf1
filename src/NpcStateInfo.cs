/*
 * Builds an NPC head-state entry from a '~'-separated string of fields in this order: a numeric
 * NpcHeadFunc value, a command, a display name and a grade. The second constructor sets only the
 * head function type. When a goods id is given, the icon path is derived from it.
 */
using UnityEngine;

public class NpcStateInfo  {
    public NpcStateInfo(string content ,string goodsID = null)
    {
        Debug.LogWarning(content);
        if (goodsID != null)
        {
            GoodsID = goodsID;
            // Trailing spaces and digits are stripped, so a goods id such as "sword12" gives the
            // icon path "ICON/sword".
            string type = GoodsID.TrimEnd(new char[] { ' ', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
            iconPath = string.Format("ICON/{0}", type);
         
        }
        string[]  ctStringArray = content.Split (new char[]{ '~' } );
        for(int i=0;i<ctStringArray.Length;++i)
        {
            Debug.LogError(i+"----"+ctStringArray[i]);
        }
        headFuncType = (NpcHeadFunc)int.Parse ( ctStringArray [0] );
        if(ctStringArray.Length > 1 && !string.IsNullOrEmpty(ctStringArray[1])){
            command = ctStringArray[1];
        }

        // Grade is read before the name because the name prefix depends on it; with no grade field
        // it stays 0.
        if(ctStringArray.Length > 3 && !string.IsNullOrEmpty(ctStringArray[3])){
            grade = int.Parse(ctStringArray[3]);
        }
        else
        {
            grade= 0;
        }

        if(ctStringArray.Length > 2 && !string.IsNullOrEmpty(ctStringArray[2]))
        {
            nameText = NumberStringTranslateUtil.SetPrefixName(ctStringArray[2],grade);
        }
        else
        {
            nameText = NumberStringTranslateUtil.RetriveStateName(headFuncType);
        }
    }

    public NpcStateInfo(NpcHeadFunc type)
    {
        headFuncType = type;
    }
    public  NpcHeadFunc headFuncType { get; private set; }
    public string command { get; private set; }
    public string GoodsID { get; private set; }
    public string iconPath
    {  get; private set; }
    public string nameText { get; private set; }    
    public int grade { get; private set; }
}
