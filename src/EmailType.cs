/// <summary>
/// The kinds of mail; each name is the key of the mail's title that the server sends. A Gold
/// mail's body is "textKey^nameKey^amount" and its gold is claimed; any other mail is plain text.
/// </summary>
public enum EmailType
{
    Gold,
    Notice,
}
