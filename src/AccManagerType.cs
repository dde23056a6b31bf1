/// <summary>
/// Which server numbering the account manager uses: with newly, official servers are numbered
/// below 8500; with Old, above 1000.
/// </summary>
public enum AccManagerType
{
    newly,
    Old,
}
