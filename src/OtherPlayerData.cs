/*
 * Parses one '~'-separated record about another player into read-only properties, combining fields
 * 3 to 5 into a single position vector. Each field is read only when present and non-empty, so a
 * short record leaves the rest at their defaults: null strings, zero numbers and false. The
 * integer fields use int.Parse and throw on non-numeric text.
 */
using System.Globalization;
using UnityEngine;

public class OtherPlayerData
{
    public string areaID { get; private set; }

    public string playerID { get; private set; }

    public string userName { get; private set; }

    public Vector3 position { get; private set; }

    public int heroIndex { get; private set; }

    public float blood { get; private set; }

    public string level { get; private set; }

    public bool teamState { get; private set; }

    public int CurrentGameLevel { get; private set; }

    public OtherPlayerData(string content)
    {
        string[] datastr = content.Split('~');
        //areaID
        if (datastr.Length > 0 && !string.IsNullOrEmpty(datastr[0]))
        {
            areaID = datastr[0];
        }
        //playerID
        if (datastr.Length > 1 && !string.IsNullOrEmpty(datastr[1]))
        {
            playerID = datastr[1];
        }
        if (datastr.Length > 2 && !string.IsNullOrEmpty(datastr[2]))
        {
            userName = datastr[2];
        }
        // An absent or empty axis stays 0, so "a~p~n~1.5~~2" gives position (1.5, 0, 2).
        float posX = 0;
        float posY = 0;
        float posZ = 0;
        if (datastr.Length > 3 && !string.IsNullOrEmpty(datastr[3]))
        {
            // Values are parsed with the invariant culture's decimal separator.
            posX = float.Parse(datastr[3], CultureInfo.InvariantCulture);
        }
        if (datastr.Length > 4 && !string.IsNullOrEmpty(datastr[4]))
        {
            posY = float.Parse(datastr[4], CultureInfo.InvariantCulture);
        }
        if (datastr.Length > 5 && !string.IsNullOrEmpty(datastr[5]))
        {
            posZ = float.Parse(datastr[5], CultureInfo.InvariantCulture);
        }
        position = new Vector3(posX, posY, posZ);
        if (datastr.Length > 6 && !string.IsNullOrEmpty(datastr[6]))
        {
            heroIndex = int.Parse(datastr[6]);
        }
        if (datastr.Length > 7 && !string.IsNullOrEmpty(datastr[7]))
        {
            // blood is parsed as a float like the position, so fractional values such as "0.75"
            // are kept.
            blood = float.Parse(datastr[7], CultureInfo.InvariantCulture);
        }
        if (datastr.Length > 8 && !string.IsNullOrEmpty(datastr[8])){
            level = datastr[8];
        }
        if (datastr.Length > 9 && !string.IsNullOrEmpty(datastr[9])){
            // As with the teammate tag, only "2" gives false; any other non-empty value gives
            // true.
            teamState = datastr[9] == "2" ? false : true;
        }
        if (datastr.Length > 10 && !string.IsNullOrEmpty(datastr[10]))
        {
            CurrentGameLevel = int.Parse(datastr[10]);
        }
    }
}
