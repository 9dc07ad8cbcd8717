// The access codes that DataAccess takes: 701 fills a DataSet, 702 executes.
public enum ApplicationDatabases
{
    iBrivoLiaDB = 701,
    iBrivoLiaDBUpdate = 702
}
