/*
 * Singleton holding one read-write SQLite connection, created on open if the file is missing.
 * OpenDb closes any earlier connection first. Each of the three select helpers returns null with a
 * log line when no connection exists, and otherwise returns a list of T mapped by SQLite4Unity3d.
 * In every helper only the values are bound as parameters; table, column and operator text is
 * pasted into the SQL as given.
 */
using System.Collections.Generic;
using SQLite4Unity3d;
using Cafe.Core;

namespace Cafe.DB
{
    public sealed class SqliteManager : SafeSingleton<SqliteManager>
    {
        public SQLiteConnection _connection;

        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <param name="databaseName"></param>
        public void OpenDb(string databaseName)
        {
            CloseDb();
            _connection = new SQLiteConnection(databaseName, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseDb()
        {
            if (_connection != null)
            {
                _connection.Dispose();
            }
        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="items"></param>
        /// <param name="col"></param>
        /// <param name="operation"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public IEnumerable<T> SelectWhere<T>(string tableName, string[] items, string[] col, string[] operation, string[] values)
            where T : new()
        {
            // col, operation and values must line up one to one. items and col each need at least
            // one entry, since items[0] and col[0] are read unchecked.
            if (col.Length != operation.Length || operation.Length != values.Length)
            {
                Log.Debug("查询数据的条件不正确");
                return null;
            }
            else if (_connection == null)
            {
                Log.Debug("Error: 没有打开数据库。");
                return null;
            }

            List<object> args = new List<object>();
            string query = "SELECT " + items[0];
            for (int i = 1; i < items.Length; i++)
            {
                query += ", " + items[i];
            }
            // Example: tableName w_skill, items {id, name}, col {level, id}, operation {>=, <} and
            // values {3, 10} give SELECT id, name FROM w_skill WHERE level>=?  AND id<? with args
            // 3 and 10. The table name here has no backticks.
            query = query + " FROM " + tableName + " WHERE " + col[0] + operation[0] + "? ";
            args.Add(values[0]);
            for (int i = 1; i < col.Length; i++)
            {
                query = query + " AND " + col[i] + operation[i] + "? ";
                args.Add(values[i]);
            }
            return _connection.Query<T>(query, args.ToArray());
        }

        /// <summary>
        /// 查询数据列表 根据条件
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="col"></param>
        /// <param name="operation"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public IEnumerable<T> SelectWhere<T>(string tableName, string col, string operation, string value) where T : new()
        {
            if (_connection == null)
            {
                Log.Debug("Error: 没有打开数据库。");
                return null;
            }
            // For ("s_goods", "id", "=", "5") this yields SELECT * FROM `s_goods` WHERE id=?; with
            // 5 bound.
            var query = string.Format("SELECT * FROM `{0}` WHERE {1}{2}?;", tableName, col, operation);
            
            return _connection.Query<T>(query, value);
        }

        /// <summary>
        /// 查询数据列表 根据tableName 全部字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IEnumerable<T> SelectAll<T>(string tableName) where T : new()
        {
            if (_connection == null)
            {
                Log.Debug("Error: 没有打开数据库。");
                return null;
            }
            var query = string.Format("SELECT * FROM `{0}`;", tableName);
            return _connection.Query<T>(query);
        }
    }
}
