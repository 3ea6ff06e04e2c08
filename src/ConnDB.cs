/*
 * Opens the SQLite database lazily on the first read of DB and keeps that connection for every
 * later read.
 */
using System.IO;

/// <summary>
/// 本地配置数据库：首次使用时打开设置里的文件（相对路径按当前目录），文件不存在时按 Resources/schema.sql 建表
/// </summary>
public class ConnDB
{
    private MainCore _root;
    private SQLiteDB db;

    public ConnDB(MainCore root)
    {
        _root = root;
    }

    public SQLiteDB DB
    {
        get
        {
            if (db == null)
            {
                string file = Path.GetFullPath(_root.Settings["db"].Value);
                // Checked before Open, so a file missing at this point marks the database as
                // needing the schema.
                bool isNew = !File.Exists(file);
                SQLiteDB opened = new SQLiteDB();
                opened.Open(file);
                if (isNew)
                {
                    try
                    {
                        opened.Execute(MainCore.ReadResource("schema.sql"));
                    }
                    catch
                    {
                        // A failed schema run closes the handle, deletes the half-built file and
                        // rethrows; db stays null, so the next access starts over with a fresh
                        // file.
                        opened.Close();
                        File.Delete(file);
                        throw;
                    }
                }
                db = opened;
            }
            return db;
        }
    }
}
