/// <summary>
/// 声望兑换装备详情 (RET_LOOK_PRESTAGE_EQUIP_ID): an equipment detail in the record form of
/// EquipmentDetailMsg, whose commands exchange the piece for prestige instead of using it.
/// </summary>
public class PrestageGoodsDetailMsg : EquipmentDetailMsg
{
    public PrestageGoodsDetailMsg(string[] cts) : base(cts)
    {
    }
}
