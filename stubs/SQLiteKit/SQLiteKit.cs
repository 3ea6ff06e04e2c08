// Replacement for the Unity SQLite kit (SQLiteDB, SQLiteQuery), written from the game's calls; it hands on to
// Microsoft.Data.Sqlite. GetOneData/GetAllData are the game's own additions to the kit (rows as SimpleJSON).
using System;
using System.Text;
using Microsoft.Data.Sqlite;
using SimpleJSON;

public class SQLiteDB
{
    internal SqliteConnection Connection;

    /// <summary>Opens (creating if missing) the data base file.</summary>
    public void Open(string path)
    {
        var b = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false };
        Connection = new SqliteConnection(b.ToString());
        Connection.Open();
    }

    public void Close()
    {
        if (Connection == null) return;
        Connection.Dispose();
        Connection = null;
    }

    /// <summary>Runs a script of one or more statements (e.g. the shipped schema .sql).</summary>
    public void Execute(string sqlScript)
    {
        using (var cmd = Connection.CreateCommand())
        {
            cmd.CommandText = sqlScript;
            cmd.ExecuteNonQuery();
        }
    }
}

public class SQLiteQuery
{
    private SqliteCommand cmd;
    private SqliteDataReader reader;
    private bool hasRow;
    private int bindCount;

    public SQLiteQuery(SQLiteDB db, string sql)
    {
        cmd = db.Connection.CreateCommand();
        cmd.CommandText = Positional(sql);
    }

    /// <summary>Binds the next positional '?'.</summary>
    public void Bind(int value) { cmd.Parameters.AddWithValue("$p" + (++bindCount), value); }
    public void Bind(string value) { cmd.Parameters.AddWithValue("$p" + (++bindCount), (object)value ?? DBNull.Value); }

    /// <summary>The first call runs the statement; true while a row is current (false at once for statements without rows).</summary>
    public bool Step()
    {
        if (reader == null) reader = cmd.ExecuteReader();
        hasRow = reader.Read();
        return hasRow;
    }

    /// <summary>The current row's column as text; NULL gives null.</summary>
    public string GetString(string column)
    {
        int i = reader.GetOrdinal(column);
        return reader.IsDBNull(i) ? null : reader.GetString(i);
    }

    /// <summary>The current row as a JSONClass of column -> text (NULL columns left out); empty when there is no row.</summary>
    public JSONNode GetOneData()
    {
        var row = new JSONClass();
        if (!hasRow) return row;
        for (int i = 0; i < reader.FieldCount; i++)
            if (!reader.IsDBNull(i)) row[reader.GetName(i)] = reader.GetString(i);
        return row;
    }

    /// <summary>Steps through all remaining rows and returns them as JSONClass rows.</summary>
    public JSONArray GetAllData()
    {
        var all = new JSONArray();
        while (Step()) all.Add(GetOneData());
        return all;
    }

    public void Release()
    {
        if (reader != null) { reader.Dispose(); reader = null; }
        if (cmd != null) { cmd.Dispose(); cmd = null; }
        hasRow = false;
    }

    // every '?' outside quotes becomes $p1, $p2 ... in order
    private static string Positional(string sql)
    {
        var sb = new StringBuilder(sql.Length + 8);
        char quote = '\0';
        int n = 0;
        foreach (char c in sql)
        {
            if (quote != '\0') { if (c == quote) quote = '\0'; sb.Append(c); continue; }
            if (c == '\'' || c == '"' || c == '`') quote = c;
            else if (c == '[') quote = ']';
            else if (c == '?') { sb.Append("$p").Append(++n); continue; }
            sb.Append(c);
        }
        return sb.ToString();
    }
}
