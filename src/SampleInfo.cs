/// <summary>
/// An item of the UIMultiScroller sample list; each one tells its number.
/// </summary>
public class SampleInfo
{
    private static int count;
    private readonly int number = count++;

    public override string ToString()
    {
        return "SampleInfo " + number;
    }
}
