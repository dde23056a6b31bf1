/// <summary>
/// The saved language number; each name is the file name of its texts under Localization/.
/// </summary>
public enum CurrentLanguageType
{
    CN = 0,
    EN = 1,
    CF = 2,
}
