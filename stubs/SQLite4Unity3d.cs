// Stand-in for the SQLite4Unity3d plugin: a thin shim over the NuGet package sqlite-net-pcl (namespace SQLite).
namespace SQLite4Unity3d
{
    public enum SQLiteOpenFlags
    {
        ReadWrite = SQLite.SQLiteOpenFlags.ReadWrite,
        Create = SQLite.SQLiteOpenFlags.Create
    }

    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks)
            : base(databasePath, (SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks) { }
    }
}
