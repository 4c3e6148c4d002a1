// Replacement of SQLite Kit (SQLiteQuery): a query over an SQLiteDB, stepped row by row, handing on to Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
    private readonly SqliteCommand command;
    private readonly SqliteDataReader reader;

    public SQLiteQuery(SQLiteDB db, string sql)
    {
        command = db.connection.CreateCommand();
        command.CommandText = sql;
        reader = command.ExecuteReader();
    }

    /// <summary>Moves to the next row; false when there is none.</summary>
    public bool Step()
    {
        return reader.Read();
    }

    public int GetInteger(string field)
    {
        int index = reader.GetOrdinal(field);
        return reader.IsDBNull(index) ? 0 : reader.GetInt32(index);
    }

    public string GetString(string field)
    {
        int index = reader.GetOrdinal(field);
        return reader.IsDBNull(index) ? null : reader.GetString(index);
    }

    public void Release()
    {
        reader.Dispose();
        command.Dispose();
    }
}
