/*
 * Reads tables from a SQLite file through SQLite4Unity3d. Connect closes any earlier handle and
 * opens the Database path read-only. GetTable then builds a SELECT * from T's TableAttribute name
 * and lets the library map columns onto T's properties. IsConnectionOpened gates GetTable, and the
 * finalizer closes and disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

using SQLite4Unity3d;

namespace Cafe.DB
{
    //读取Sqlite数据库
    public class DataLoaderSqlite : DataLoader
    {
        //数据库连接对象
        SQLiteConnection _conn = null;

        //析构函数
        ~DataLoaderSqlite()
        {
            //断开数据库连接
            Disconnect();

            //API 使用不严格,维护内存资源不安全,尽力踢死
            if (_conn != null)
            {
                _conn.Dispose();
            }
        }

        /// <summary>
        /// 连接获取数据库句柄
        /// </summary>
        public override void Connect()
        {
            // Disconnect closes the old object but keeps it, so if opening throws, _conn still
            // holds the closed handle and IsConnectionOpened reads false.
            Disconnect();

            try
            {
                _conn = new SQLiteConnection(Database, SQLiteOpenFlags.ReadOnly, false);
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
            }
        }

        /// <summary>
        /// 关闭数据库句柄
        /// </summary>
        public override void Disconnect()
        {
            if(_conn != null)
            {
                _conn.Close();
            }
        }



        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>影响行数</returns>
        public override int Query(string sql)
        {
            return 0;
        }

        /// <summary>
        /// 执行数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>是否成功</returns>
        public override int Exec(string sql)
        {
            return 0;
        }

        /// <summary>
        /// 读取数据表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public override bool FetchTable(out DataTable table, string tableName)
        {
            table = null;

            return false;
        }

        /// <summary>
        /// 根据数据表获取数据表类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override List<T> GetTable<T>()
        {
            //Sqlite数据库已经打开
            if (IsConnectionOpened)
            {
                //从Datable属性中,获取Table Name,根据Table Name构造SQL语句
                TableAttribute attr = typeof(T).GetCustomAttributes(typeof(TableAttribute),false)[0] as TableAttribute;
                // T needs a TableAttribute, or the [0] index above throws outside the try. The
                // name is wrapped in backticks; for example, s_goods gives SELECT * FROM
                // `s_goods`;
                string strSql = string.Format("SELECT * FROM `{0}`;", attr.Name);

                //Sqlite查询
                try
                {
                    // Query errors are logged and turned into null, the same result as a closed
                    // connection.
                    return _conn.Query<T>(strSql);
                }
                catch (Exception ex)
                {
                    Log.Debug("GetTable failed:" + ex.Message);

                    return null;
                }
            }

            return null;
        }


        //连接是否已经打开
        public bool IsConnectionOpened
        {
            get
            {
                // Checks IsOpen as well as null, because Disconnect closes the connection without
                // clearing _conn.
                return _conn != null && _conn.IsOpen;
            }
        }
    }

}
