/*
 * Parses a server reply about attribute points from an array of positional fields, each optional,
 * with '^' separating sub-values inside a field. Field 0 is the message type, 1 the success flag,
 * 2 a localized description, 3 the point count and reset cost, 4 and 5 groups of attribute values
 * kept as raw strings, and 6 two commands that CommandInfo splits again on '~'. Reading field 3
 * also writes the point count to PlayerPrefs under a key built from the current account. The
 * constructor therefore has a side effect beyond filling properties.
 */
using UnityEngine;
using System;

public class AttriPointMsg : IMsg
{
	/// <summary>
	/// Default type, kept when field 0 is missing or empty.
	/// </summary>
	private NetMessageType netType = NetMessageType.RET_PLAYER_POINT_ATTRI_INFO_ID;
	public AttriPointMsg (string[] cts)
	{
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			netType = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			// Any non-zero integer counts as success, and int.Parse throws on non-numeric text.
			// When the field is absent, Succeed keeps its default of false.
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			string[] desc = cts[2].Split('^');
			// The whole field is tried as a localization key first. Only if that fails is it read
			// as key^argument: "k^5" formats the text of k with 5. A field that is neither leaves
			// RetDesc null.
			if (Localization.Instance.contentKeyValueDic.ContainsKey(cts [2])) {
				RetDesc = Localization.Instance[cts [2]];
			} else if (desc.Length > 1) {
				RetDesc = string.Format (Localization.Instance [desc [0]], desc [1]);
			}
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			string[] points = cts[3].Split('^');
			if (points.Length > 0 && !string.IsNullOrEmpty (points [0])) {
				existPoints = int.Parse (points [0]);
			}
			// Runs whenever field 3 is present, even if its first part is empty; existPoints is
			// then still 0 and 0 is stored. The key is the literal prefix, with its trailing
			// space, followed by the account.
			PlayerPrefs.SetInt ("hasAttPoint " + UserData.Instance.Account,existPoints);
			if (points.Length > 1 && !string.IsNullOrEmpty (points [1])) {
				resetSpend = points [1];
			}
		}
		if (cts.Length > 4 && !string.IsNullOrEmpty (cts [4])) {
			// Reads up to four values by position. Missing or empty slots stay null, and extra
			// parts are ignored.
			string[] basicAttri = cts[4].Split('^');
			if (basicAttri.Length > 0 && !string.IsNullOrEmpty (basicAttri [0])) {
				basicLiliang = basicAttri [0];
			}
			if (basicAttri.Length > 1 && !string.IsNullOrEmpty (basicAttri [1])) {
				basicMinjie = basicAttri [1];
			}
			if (basicAttri.Length > 2 && !string.IsNullOrEmpty (basicAttri [2])) {
				basicZhili = basicAttri [2];
			}
			if (basicAttri.Length > 3 && !string.IsNullOrEmpty (basicAttri [3])) {
				basicNaili = basicAttri [3];
			}

		}
		if (cts.Length > 5 && !string.IsNullOrEmpty (cts [5])) {
			// Reads up to ten values purely by position, so their order must match the sender
			// exactly. Missing slots stay null.
			string[] proAttri = cts[5].Split('^');
			if (proAttri.Length > 0 && !string.IsNullOrEmpty (proAttri [0])) {
				gongjili = proAttri [0];
			}
			if (proAttri.Length > 1 && !string.IsNullOrEmpty (proAttri [1])) {
				fangyuli = proAttri [1];
			}
			if (proAttri.Length > 2 && !string.IsNullOrEmpty (proAttri [2])) {
				liliang = proAttri [2];
			}
			if (proAttri.Length > 3 && !string.IsNullOrEmpty (proAttri [3])) {
				minjie = proAttri [3];
			}
			if (proAttri.Length > 4 && !string.IsNullOrEmpty (proAttri [4])) {
				zhili = proAttri [4];
			}
			if (proAttri.Length > 5 && !string.IsNullOrEmpty (proAttri [5])) {
				naili = proAttri [5];
			}
			if (proAttri.Length > 6 && !string.IsNullOrEmpty (proAttri [6])) {
				duoshan = proAttri [6];
			}
			if (proAttri.Length > 7 && !string.IsNullOrEmpty (proAttri [7])) {
				mingzhong = proAttri [7];
			}
			if (proAttri.Length > 8 && !string.IsNullOrEmpty (proAttri [8])) {
				zhaojia = proAttri [8];
			}
			if (proAttri.Length > 9 && !string.IsNullOrEmpty (proAttri [9])) {
				baoji = proAttri [9];
			}
		}
		if (cts.Length > 6 && !string.IsNullOrEmpty (cts [6])) {
			// The first part becomes the confirm command and the second the reset command. Either
			// one stays null if its part is empty.
			string[] cmds = cts[6].Split('^');
			if (cmds.Length > 0 && !string.IsNullOrEmpty (cmds [0])) {
				sureCommand = new CommandInfo(cmds[0],'~');
			}
			if (cmds.Length > 1 && !string.IsNullOrEmpty (cmds [1])) {
				resetCommand = new CommandInfo(cmds[1],'~');
			}
		}
	}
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



	/// <summary>
	/// Defaults to 0 when field 3 or its first part is empty.
	/// </summary>
	public int existPoints {
		get;
		private set;
	}


	public string resetSpend {
		get;
		private set;
	}

	public string basicLiliang
	{
		get;
		private set;
	}
	public string basicMinjie
	{
		get;
		private set;
	}
	public string basicZhili
	{
		get;
		private set;
	}
	public string basicNaili
	{
		get;
		private set;
	}


	public string gongjili {
		get;
		private set;
	}
	public string fangyuli {
		get;
		private set;
	}
	public string liliang {
		get;
		private set;
	}
	public string minjie {
		get;
		private set;
	}
	public string zhili {
		get;
		private set;
	}
	public string naili {
		get;
		private set;
	}
	public string duoshan {
		get;
		private set;
	}
	public string mingzhong {
		get;
		private set;
	}
	public string zhaojia {
		get;
		private set;
	}
	public string baoji {
		get;
		private set;
	}
	public CommandInfo sureCommand
	{
		get;
		private set;
	}
	public CommandInfo resetCommand
	{
		get;
		private set;
	}
}
