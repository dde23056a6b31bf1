/// <summary>
/// A quick-bar slot as the quick-key screen once kept it; the screen now works from OperateInfo
/// and QuickOptionInfo, so nothing is read from it.
/// </summary>
public class QuickKeyInfo
{
}
