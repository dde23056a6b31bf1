/*
 * Parses a player summary reply and writes it straight into the shared UserData instance, not into
 * properties of the message. Field 3 is a '^'-separated list of hero values: name, play state,
 * level, HP, max HP, experience, max experience and a language value. Only fields that are present
 * and non-empty overwrite UserData, so the rest keep their earlier values.
 */
using UnityEngine;

public class PlayerIconMsg : IMsg {
    /// <summary>
    /// Default type, used when field 0 is absent or empty.
    /// </summary>
    private NetMessageType netType = NetMessageType.REQ_QUERY_PLAYER_ICON_ID;
    public PlayerIconMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]) )
        {
            netType=(NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The result text is kept raw, not localized.
            this.RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
             string[] currentHero = cts[3].Split(new char[]{'^'});
            if (currentHero.Length > 0 && !string.IsNullOrEmpty(currentHero[0]))
            {
                // Each assignment below changes global user state as a side effect of constructing
                // this message.
                UserData.Instance.UserName =  currentHero[0];
            }
            if (currentHero.Length > 1 && !string.IsNullOrEmpty(currentHero[1]))
            {
                UserData.Instance.GPlayType = (GamePlayType)int.Parse(currentHero[1]);
            }
            if (currentHero.Length > 1 && !string.IsNullOrEmpty(currentHero[1]))
            {
                UserData.Instance.CurrentGameLevel = int.Parse(currentHero[1]);
            }
            if (currentHero.Length > 2 && !string.IsNullOrEmpty(currentHero[2]))
            {
                UserData.Instance.Level = int.Parse(currentHero[2]);
            }
            if (currentHero.Length > 3 && !string.IsNullOrEmpty(currentHero[3]))
            {
                // Raw HP is stored first and converted to a ratio further down, after MaxHP from
                // this same message has been set.
                UserData.Instance.CurrentHP = float.Parse(currentHero[3]);
            }

            if (currentHero.Length > 4 && !string.IsNullOrEmpty(currentHero[4]))
            {
                UserData.Instance.MaxHP = float.Parse(currentHero[4]);
            }
            if (currentHero.Length > 5 && !string.IsNullOrEmpty(currentHero[5]))
            {
                UserData.Instance.CurrentExp = int.Parse(currentHero[5]);
            }
            if (currentHero.Length > 6 && !string.IsNullOrEmpty(currentHero[6]))
            {
                UserData.Instance.MaxEXP = int.Parse(currentHero[6]);
            }
            // CurrentHP is stored as a ratio of MaxHP, so 300/600 becomes 0.5. This runs only when
            // HP was sent, so a stored ratio is not divided again.
            if (currentHero.Length > 3 && !string.IsNullOrEmpty(currentHero[3]))
            {
                UserData.Instance.CurrentHP = UserData.Instance.CurrentHP / UserData.Instance.MaxHP;
            }
            if (currentHero.Length > 7 && !string.IsNullOrEmpty(currentHero[7]))
            {
                UserData.Instance.CurrentLan = int.Parse(currentHero[7]);
            }
        }
    }

    #region IMsg implementation

    public NetMessageType MsgID {
        get {
            return netType;
        }
    }

    public bool Succeed {
        get;
        set;
    }

    public string RetDesc {
        get;
        set;
    }
    #endregion
}
