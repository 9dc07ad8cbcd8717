/// <summary>
/// Selects the database engine that CDataAccessLayer calls run against.
/// </summary>
public enum DatabaseType
{
    iSQL = 704
}
