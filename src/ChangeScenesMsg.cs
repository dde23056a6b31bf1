/*
 * Parses a reply that carries a business connection address and writes it straight into
 * UserData.Instance.mSData. Field 3 sets BusinessIP and field 4 sets BusinessPort. Absent fields
 * leave the stored values unchanged, so the logged IP may be an earlier one.
 */
using UnityEngine;

public class ChangeScenesMsg :IMsg
{
	public NetMessageType netmessage = NetMessageType.CANSHOW_LOOK_EQUIP_DETAIL_ID;
	public ChangeScenesMsg(string[] cts){
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			netmessage = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			RetDesc =cts [2];
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			UserData.Instance.mSData.BusinessIP =cts [3];
		}
		Debug.LogError ("BusinessIP" + UserData.Instance.mSData.BusinessIP);
		if (cts.Length > 4 && !string.IsNullOrEmpty (cts [4])) {
			// int.Parse throws on a non-numeric port, and by then the IP has already been written.
			UserData.Instance.mSData.BusinessPort=int.Parse(cts [4]);
		}
	}
	public NetMessageType MsgID {
		get {
			return netmessage;
		}
	}

	public string RetDesc {
		get;
		set;
	}
	public bool Succeed {
		get;
		set;
	}
	public string sceneName
	{
		get ;
		private set ;
	}
}
