/*
 * Parses an equipment decompose reply into a localized description, the decomposed item ID, the
 * items received, and a separate result text. MsgID is fixed, and field 0 is not read.
 */
using UnityEngine;
using System;

public class DecomposeEquipMsg : IMsg
{
	public DecomposeEquipMsg (string[] cts)
	{
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			string[] desc = cts [2].Split ('^');
			// The whole field is tried as a key first. When a second part exists, it overwrites
			// that with a formatted string: "k^a" becomes the text of k with the text of a, or
			// with "a" itself if a is not a key.
			if (desc.Length > 0 && !string.IsNullOrEmpty (desc [0])) {
				if (Localization.Instance.contentKeyValueDic.ContainsKey(cts [2])) {
					RetDesc = Localization.Instance[cts [2]];
				} else {
				RetDesc = cts[2];
				}
			}
			if (desc.Length >1 && !string.IsNullOrEmpty (desc [1])) {
				if (Localization.Instance.contentKeyValueDic.ContainsKey (desc [1])) {
					RetDesc = string.Format (Localization.Instance [desc [0]], Localization.Instance [desc [1]]);
				} else {
					RetDesc = string.Format (Localization.Instance [desc [0]], desc [1]);
				}
			}
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			decomposedID = cts [3];
		}
		gotGoodsList = new System.Collections.Generic.List<PackageGoodsInfo> ();
		if (cts.Length > 4 && !string.IsNullOrEmpty (cts [4])) {
			string[] tempStr = cts [4].Split ('^');
			// Empty entries are skipped, so the list holds only received items. It may be empty
			// but is never null.
			for (int i = 0; i < tempStr.Length; i++) {
				if (!string.IsNullOrEmpty (tempStr [i])) {
					gotGoodsList.Add (new PackageGoodsInfo (tempStr [i]));
				}
			}
		}
		if (cts.Length > 5 && !string.IsNullOrEmpty (cts [5])) {
			// Only the first '~' part is used. Within it, two '^' parts format one argument, and
			// three parts format a localized second part and a raw third. Other counts leave
			// resultDesc null.
			string[] result = cts [5].Split ('~');
			if (result.Length > 0 && !string.IsNullOrEmpty (result [0])) {
				string[] desc1 = result[0].Split ('^');
				if (desc1.Length == 2 && !string.IsNullOrEmpty (desc1 [1])) {
					if (Localization.Instance.contentKeyValueDic.ContainsKey (desc1 [1])) {
						resultDesc = string.Format (Localization.Instance [desc1[0]], Localization.Instance [desc1 [1]]);
					} else {
						resultDesc = string.Format (Localization.Instance [desc1[0]], desc1 [1]);
					}
				}
				if (desc1.Length == 3 && !string.IsNullOrEmpty (desc1 [2])) {
					resultDesc = string.Format (Localization.Instance [desc1[0]], Localization.Instance[desc1[1]],desc1 [2]);
				}
			}
		}
	}

	public NetMessageType MsgID {
		get {
			return NetMessageType.PACKAGE_DECOMPOSE_EQUIP_ID;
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

	public string decomposedID {
		get;
		private set;
	}

	public System.Collections.Generic.List<PackageGoodsInfo> gotGoodsList {
		get;
		private set;
	}

	public string resultDesc
	{
		get;
		private set ;
	}
}
