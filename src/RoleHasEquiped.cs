/*
 * Fills the worn-equipment panel. Each Init overload for a full message stores that message and
 * fills the slots in order plus the level, name and stat texts. Later updates find a slot by
 * matching an equip ID against the stored message at the same index, so the matching Init must run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleHasEquiped : MonoBehaviour
{
    public Text levelText;
    public Text nameText;
    public Text defenseText;
    public Text attackText;
    public Text hpText;
    public EquipedItem[] equips;
    public Text defenseDesc;
    public Text attackDesc;
    public Text hpDesc;

    private PlayerAttriMsg mAttMsg;
    private VulcanFixMsg vFixMsg;

    void Start()
    {
        defenseDesc.text = Localization.Instance["defenseDesc"];
        attackDesc.text = Localization.Instance["attackDesc"];
        hpDesc.text = Localization.Instance["hpDesc"];
    }

    public void Init(PlayerAttriMsg msg)
    {
        mAttMsg = msg;
        for (int i = 0; i < equips.Length; i++)
        {
            // Slot i gets number i + 1 and msg.equips[i]; the message needs at least as many
            // entries as there are slots.
            equips[i].Init(i + 1, msg.equips[i]);
        }

        levelText.text = msg.level;
        nameText.text = msg.playerName;
        defenseText.text = msg.defenseNumber;
        attackText.text = msg.attackNumber;
        hpText.text = msg.currentLife;
    }

    public void Init(VulcanFixMsg msg)
    {
        vFixMsg = msg;
        for (int i = 0; i < equips.Length; i++)
        {
            equips[i].Init(i + 1, msg.vucanEquip[i]);
        }

        levelText.text = msg.level;
        nameText.text = msg.playerName;
        defenseText.text = msg.defenseNumber;
        attackText.text = msg.attackNumber;
        hpText.text = msg.currentLife;
    }

    public void Init(UnWearEquipMsg msg)
    {
        defenseText.text = msg.playerDefense;
        attackText.text = msg.playerAttack;
        hpText.text = msg.playerCurrentLife;

        // Looks up mAttMsg, so Init(PlayerAttriMsg) must have run; only the first slot whose ID
        // matches is cleared.
        for (int i = 0; i < mAttMsg.equips.Length; i++)
        {
            if (mAttMsg.equips[i].equipID == msg.unWearID)
            {
                equips[i].Reset();
                break;
            }
        }
    }

    public void RefreshEquipRepair()
    {
        for (int i = 0; i < equips.Length; i++)
        {
            equips[i].ResetRepair();
        }
    }

    public void RefreshBodyEquips(UnWearEquipMsg msg)
    {
        // Uses vFixMsg, so Init(VulcanFixMsg) must have run first.
        for (int i = 0; i < vFixMsg.vucanEquip.Length; i++)
        {
            if (vFixMsg.vucanEquip[i].equipID == msg.unWearID)
            {
                equips[i].Reset();
                break;
            }
        }
    }

    public void RefreshEquipDurability(FixEquipmentMsg msg)
    {
        // Clears durability text for every slot whose ID appears anywhere in the fix list; the
        // inner break stops after the first match.
        for (int i = 0; i < vFixMsg.vucanEquip.Length; i++)
        {
            for (int j = 0; j < msg.fixEveryInfo.Count; ++j)
            {
                if (vFixMsg.vucanEquip[i].equipID == msg.fixEveryInfo[j].ID)
                {
                    equips[i].naijiuT.text = string.Empty;
                    break;
                }
            }
        }
    }
}
