// Stands in for SQLite4Unity3d (a Unity port of sqlite-net): hands on to sqlite-net-pcl.
using System;
using System.Collections.Generic;

namespace SQLite4Unity3d
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public string Name { get; }

        public TableAttribute(string name) { Name = name; }
    }

    [Flags]
    public enum SQLiteOpenFlags { ReadOnly = 1, ReadWrite = 2, Create = 4 }

    public class SQLiteConnection : IDisposable
    {
        readonly SQLite.SQLiteConnection _db;

        public SQLiteConnection(string path, SQLiteOpenFlags flags, bool storeDateTimeAsTicks)
        {
            _db = new SQLite.SQLiteConnection(path, (SQLite.SQLiteOpenFlags)flags, storeDateTimeAsTicks);
        }

        public bool IsOpen => _db.Handle != null;

        // Fills T's public properties from the columns of the same name.
        public List<T> Query<T>(string query, params object[] args) where T : new() => _db.Query<T>(query, args);

        public void Close() => _db.Close();

        public void Dispose() => _db.Dispose();
    }
}
