/// <summary>
/// The help pages, in the order of HelpView's page buttons. Each name is the key of the page's
/// name; name + "_intro" and name + "_detail" are the keys of its texts.
/// </summary>
public enum ExplainType
{
    helpEquip,
    helpAttri,
    helpSkill,
    helpPrestage,
}
