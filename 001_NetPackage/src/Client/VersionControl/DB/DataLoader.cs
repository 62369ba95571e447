/*
 * Abstract base for database access. Connection settings are plain string properties, and
 * subclasses supply connect and disconnect, SQL query and exec returning an int, fetching a table
 * by name, and typed table reads where T needs a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Cafe.DB
{
    /// <summary>
    /// 数据库读取基类
    /// </summary>
    public abstract class DataLoader
    {
        public string Database { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

        public abstract void Connect();

        public abstract void Disconnect();

        public abstract int Query(string sql);

        public abstract int Exec(string sql);

        public abstract bool FetchTable(out DataTable table, string tableName);

        public abstract List<T> GetTable<T>() where T : new();
    }
}
