/*
 * Parses the reputation overview reply into the current stage, the race picture, the medal counts
 * and one PrestageKindInfo per reputation kind. The stage's race id is not stored: it is used only
 * to fetch the picture from DataManager. Its title, introduction and detail keys are localized
 * into a PrestageStageInfo. currentPrestage, goldNumbers and kindsList are always created, so
 * callers get empty objects rather than null when fields are absent.
 */
using System.Collections.Generic;

/// <summary>
/// The player's reputation overview: [3] raceID^titleKey^introKey^detailKey of the current stage,
/// [4] the medal counts joined by '^', [5] the reputation kinds joined by '^'.
/// </summary>
public class PrestageIntroMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_INTRO_PRESTAGE_INFO_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public PrestageStageInfo currentPrestage { get; private set; }
    /// <summary>The current race's picture, from the prestige type table.</summary>
    public string iconPath { get; private set; }
    public string[] goldNumbers { get; private set; }
    public List<PrestageKindInfo> kindsList { get; private set; }

    public PrestageIntroMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        currentPrestage = new PrestageStageInfo();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] stage = cts[3].Split('^');
            if (stage.Length > 0 && !string.IsNullOrEmpty(stage[0]))
            {
                PrestageTypeData type = DataManager.Instance.RetrivePrestageTypeData(stage[0]);
                // An unknown race id gives no type data, which leaves iconPath null while the text
                // fields still fill in.
                if (type != null)
                {
                    iconPath = type.iconPath;
                }
            }
            if (stage.Length > 1 && !string.IsNullOrEmpty(stage[1]))
            {
                // Stage texts are looked up with no raw-text fallback.
                currentPrestage.stageTitle = Localization.Instance[stage[1]];
            }
            if (stage.Length > 2 && !string.IsNullOrEmpty(stage[2]))
            {
                currentPrestage.intro = Localization.Instance[stage[2]];
            }
            if (stage.Length > 3 && !string.IsNullOrEmpty(stage[3]))
            {
                currentPrestage.detail = Localization.Instance[stage[3]];
            }
        }
        goldNumbers = new string[0];
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Split keeps empty entries, so each medal keeps its position; e.g. "3^^5" gives "3",
            // "" and "5".
            goldNumbers = cts[4].Split('^');
        }
        kindsList = new List<PrestageKindInfo>();
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] kinds = cts[5].Split('^');
            for (int i = 0; i < kinds.Length; i++)
            {
                if (!string.IsNullOrEmpty(kinds[i]))
                {
                    // Unlike the medal counts, empty kind entries are dropped.
                    kindsList.Add(new PrestageKindInfo(kinds[i]));
                }
            }
        }
    }
}

/// <summary>
/// The reputation stage the player stands at: its title, introduction and detail text.
/// </summary>
public class PrestageStageInfo
{
    /// <summary>
    /// Public fields set by PrestageIntroMsg; each stays null when its key is not sent.
    /// </summary>
    public string stageTitle;
    public string intro;
    public string detail;
}
