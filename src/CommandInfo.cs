/*
 * Holds a command string with a display title and an optional extra description. It can be built
 * from a separated string, from a bare command, or from a command plus a title.
 */
using UnityEngine;
using System;

public class CommandInfo {
	public CommandInfo(string content,char splitchar){
		string[] cts = content.Split (splitchar);
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			Command = cts [0];
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			// A title that is not a localization key is shown as given.
			if (Localization.Instance.contentKeyValueDic.ContainsKey (cts [1])) {
				CmdTitle = Localization.Instance [cts [1]];
			} else {
				CmdTitle = cts [1];
			}
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			extraDesc = Localization.Instance [cts [2]];
		}
	}
	public CommandInfo(string content){
		// Appends a newline, so a Command built here ends with "\n", unlike the other
		// constructors.
		Command = string.Format("{0}\n",content);
	}
	public CommandInfo(string cmd,string title){
		Command = cmd;
		if (Localization.Instance.contentKeyValueDic.ContainsKey (title)) {
			CmdTitle = Localization.Instance [title];
		} else {
			CmdTitle = title;
		}
	}
	public string Command {
		get;
		private set;
	}
	public string CmdTitle {
		get;
		private set;
	}

	public string extraDesc{
		get;
		set;
	}
}
