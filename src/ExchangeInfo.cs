/// <summary>
/// An exchange the reputation shop offers: command~titleKey~descKey.
/// </summary>
public class ExchangeInfo
{
    /// <summary>
    /// Splits on '~'; a missing or empty field leaves its property null. Only the title and
    /// description keys are localized; the command is kept as sent.
    /// </summary>
    public ExchangeInfo(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            cmd = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            exchangeTitle = Localization.Instance[cts[1]];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            exchangeDesc = Localization.Instance[cts[2]];
        }
    }

    public string cmd { get; private set; }
    public string exchangeTitle { get; private set; }
    public string exchangeDesc { get; private set; }
}
