// Replacement of SQLite Kit (SQLiteDB): a database opened from a stream, handing on to Microsoft.Data.Sqlite.
using System;
using System.IO;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
    internal SqliteConnection connection;

    /// <summary>
    /// Opens the database held in the stream (read from its start): the bytes go to a temporary file,
    /// which is copied into an in-memory database and deleted. The name is only a label here.
    /// </summary>
    public void OpenStream(string name, Stream stream)
    {
        string path = Path.Combine(Path.GetTempPath(), "sqlitekit-" + Guid.NewGuid().ToString("N") + ".db");
        try
        {
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            using (FileStream file = File.Create(path))
                stream.CopyTo(file);
            SqliteConnection memory = new SqliteConnection("Data Source=:memory:");
            memory.Open();
            using (SqliteConnection source = new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False"))
            {
                source.Open();
                source.BackupDatabase(memory);
            }
            connection = memory;
        }
        finally
        {
            File.Delete(path);
        }
    }
}
