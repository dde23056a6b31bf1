/// <summary>
/// How a server number is compared with the threshold: greater keeps numbers above it, less the
/// rest.
/// </summary>
public enum CompareType
{
    greater,
    less,
}
