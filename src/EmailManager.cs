/*
 * Holds a persistent singleton with a dictionary of email page lists keyed by string, following
 * the same lazy pattern as AccountManager. The remaining classes are plain records whose field
 * names match the email JSON.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class EmailManager : MonoBehaviour
{
    /// <summary>
    /// Public as well as exposed through Instance, so it can be read directly without triggering
    /// the prefab load.
    /// </summary>
    public static EmailManager instance = null;

    public Dictionary<string, List<EmailsListMsg>> GetEmailDic = new Dictionary<string, List<EmailsListMsg>>(); 
    /// <summary>
    /// When empty, loads the persistent prefab and returns whatever Awake has assigned by then.
    /// </summary>
    public static EmailManager Instance
    {
        get
        {
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }
}


/// <summary>
/// One page of an email listing: the entries in datas plus paging counters.
/// </summary>
public class EmailsListMsg
{
    public string[] datas;
    public string info;
    public int newPage;
    public int offset;
    public int pageSize;
    public int total;
    public int totalPage;
}

public class Data
{
    public string create_time;
    public Ctd ctd;
    public string id;
    public string other;
    public string recipient;
    public string roleid;
    public string serviceid;
    public string state;
}

/// <summary>
/// Every date part is kept as a string exactly as received, with no parsing.
/// </summary>
public class Ctd
{
    public string date;
    public string day;
    public string hours;
    public string minutes;
    public string month;
    public string seconds;
    public string time;
    public string timezoneOffset;
    public string year;
}
