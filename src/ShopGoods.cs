/*
 * Builds one shop entry from a '~'-separated string whose fields are read by position: ID, grade,
 * level limit, icon and name key, gems, look command, count, price and option count. ID, GoodsId,
 * gradeIcon and iconPath start as empty strings rather than null, and lookCmd starts null.
 * int.Parse on the grade or option count throws on non-numeric text.
 */
using UnityEngine;
using System;

public class ShopGoods {
	public string number;
	public int optionNumber = 1;
	public ShopGoods(string content){
		GoodsId = string.Empty;
		gradeIcon = string.Empty;
		iconPath = string.Empty;
		ID =string.Empty;
		lookCmd = null;
		string[] cts = content.Split ('~');
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			// ID keeps the whole first field, '&' parts included, while GoodsId is only the part
			// before the first '&'. "12&3" gives ID "12&3" and GoodsId "12".
			string[] temp1 = cts [0].Split ('&');
			ID = cts[0];
			if (temp1.Length > 0 && !string.IsNullOrEmpty (temp1 [0])) {
				GoodsId = temp1 [0];
			}
		}
		int gradeNumer = 0;
			if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
				gradeNumer = int.Parse (cts [1]);
				// The grade number is mapped by NumberStringTranslateUtil to an icon path and a
				// name colour.
				NameAndGrade grades = NumberStringTranslateUtil.RetriveNameAndGradeIcon (gradeNumer);
				gradeIcon =grades.GradePath;
				gradeColorName=grades.Namecolor;
			}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			limitLevel = cts [2];
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			// Keys ending in "_jz" share one fixed icon; all others use the key itself as the file
			// name under ICON/.
			if (cts [3].EndsWith ("_jz")) {
				iconPath = string.Format ("ICON/{0}","fumo");
			} else {
				iconPath = string.Format ("ICON/{0}", cts [3]);
			}
			if (Localization.Instance.contentKeyValueDic.ContainsKey (cts [3])) {
				name = Localization.Instance [cts [3]];
			} else {
				name = cts [3];
			}
		}
	
		if (cts.Length > 5 && !string.IsNullOrEmpty (cts [5])) {
			gems = PackageInfoTools.RetriveGemsData (cts [5]);
		}
		if (cts.Length > 7 && !string.IsNullOrEmpty (cts [7])) {
			number = cts [7];
		}
		if (cts.Length > 8 && !string.IsNullOrEmpty (cts [8])) {
			salePrice = cts [8];
		}
		// Field 12, when present, is appended to the field 6 command before the ID. "look", "2"
		// and ID "12&3" give "look 2 12&3". Otherwise the command is field 6 plus the ID, and it
		// stays null when field 6 is empty.
		if (cts.Length >12&&!string.IsNullOrEmpty(cts[12])) {
			lookCmd = string.Format ("{0} {1}",cts[6]+" "+cts[12],ID);
		} else if (cts.Length > 6 && !string.IsNullOrEmpty (cts [6])) {
			lookCmd = string.Format("{0} {1}",cts[6],ID);
		}
		if (cts.Length > 13 && !string.IsNullOrEmpty (cts [13])) {
			// Defaults to 1 when field 13 is absent or empty.
			optionNumber =int.Parse(cts [13]);
		}
	}
	public string ID{
		get;
		private set;
	}
	public string GoodsId {
		get;
		private set;
	}
	public string gradeIcon { get; private set; }
	public int gradeNum { get; private set; }
	public string gradeColorName { get; private set; }
	public string limitLevel { get; private set; }
	public string iconPath { get; private set; }
	public string name { get; private set; }
	public EquipGemData[] gems { get; private set; }
	public string salePrice { get; private set; }
	public string lookCmd {
		get;
		private set;
	}
}
