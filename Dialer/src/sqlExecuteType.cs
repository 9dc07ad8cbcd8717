/// <summary>
/// Enumeration with a single execute type, sqlSELECT, fixed at 704.
/// </summary>
public enum sqlExecuteType
{
    sqlSELECT = 704
}
