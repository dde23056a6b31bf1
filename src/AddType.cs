/// <summary>
/// Which storage an expansion offer is for; each name is the server's key and a text key: the
/// warehouse, the auction house, the hang-sale stall and the bag.
/// </summary>
public enum AddType
{
    ck,
    pmconfirm_desc,
    gsconfirm_desc,
    bgconfirm_desc,
}
