/// <summary>
/// Numbers the red point kinds zero through eight, with all as eight.
/// </summary>
public enum redPointType
{
    qqs = 0,
    auc = 1,
    email = 2,
    aub = 3,
    ckph = 4,
    achi = 5,
    aua = 6,
    aus = 7,
    all = 8
}
