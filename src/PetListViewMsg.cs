/*
 * Parses the pet list reply. After the type, success flag and description come a '^'-separated
 * currency section (gold, diamond, mojing) and a '^'-separated pet section; each pet entry becomes
 * a PetListInfo. PetListInfo splits one entry on '~' into ID, icon path, level, name and grade.
 */
using System;
using UnityEngine;
public class PetListViewMsg : IMsg
{
    private NetMessageType netType;

	public PetListViewMsg(string[] cts)
	{
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // A missing type field leaves netType at its default enum value.
            netType = (NetMessageType)int.Parse(cts[0]);
        }

        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] temp = cts[3].Split('^');
            if (temp.Length > 0 && !string.IsNullOrEmpty(temp[0]))
            {
                goldNumber = temp[0];
            }
            if (temp.Length > 1 && !string.IsNullOrEmpty(temp[1]))
            {
                diamondNumber = temp[1];
            }
            if (temp.Length > 2 && !string.IsNullOrEmpty(temp[2]))
            {
                mojingNumber = temp[2];
            }
        }

        // There are always five slots. Slot i follows the entry's position, so 'a^^b' leaves slot
        // 1 as default(PetListInfo), whose strings are null.
        petInfo=new PetListInfo[5];
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] temp = cts[4].Split('^');
            for (int i = 0; i < temp.Length; i++)
            {
                if (!string.IsNullOrEmpty(temp[i]))
                {
                    petInfo[i]=new PetListInfo(temp[i]);
                }
            }
        }

	}
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string goldNumber { get; private set; }

    public string diamondNumber { get; private set; }

    public string mojingNumber { get; private set; }


    public PetListInfo[] petInfo { get; private set; }
}



public struct PetListInfo
{
    public PetListInfo(string cmd)
    {
        // All five fields start as empty strings, so a missing part reads as empty, unlike the
        // default slots in petInfo, whose properties are null.
        id = petGrade = petName = petLv = iconPath =string.Empty;
            
            
            

        string[] temp = cmd.Split('~');
        // The field order is id~iconPath~level~name~grade, so 'p7~ICON/pet7~3~pet7~2' gives level
        // '3' and grade '2'.
        if (temp.Length>0 && !string.IsNullOrEmpty(temp[0]))
        {
            id = temp[0];
        }
        if (temp.Length > 1 && !string.IsNullOrEmpty(temp[1]))
        {
            iconPath = temp[1];
        }

        if (temp.Length > 2 && !string.IsNullOrEmpty(temp[2]))
        {
            petLv = temp[2];
        }
        if (temp.Length > 3 && !string.IsNullOrEmpty(temp[3]))
        {
            petName = temp[3];
        }
        if (temp.Length > 4 && !string.IsNullOrEmpty(temp[4]))
        {
            petGrade= temp[4];
        }

    }
    public string id { get; private set; }
    public string iconPath { get; private set; }
    public string petLv { get; private set; }
    public string petName { get; private set; }
    public  string petGrade { get; private set; }
}
