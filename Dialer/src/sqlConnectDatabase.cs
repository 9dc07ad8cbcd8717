/// <summary>
/// Enumeration with a single database selector, sqlPrimaryDatabase, fixed at 701.
/// </summary>
public enum sqlConnectDatabase
{
    sqlPrimaryDatabase = 701
}
