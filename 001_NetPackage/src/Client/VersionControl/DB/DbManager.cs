/*
 * Singleton that owns one DataLoader and a cache of DataTables keyed by table name. Connect drops
 * the current loader's connection and builds a fresh loader. LoadTables then reads the table_list
 * catalogue and every table it names into DataTables, and GetTable hands typed reads to the
 * loader. Connect must run before LoadTables or GetTable, since both use _dataLoader without a
 * null check.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SQLite4Unity3d;

namespace Cafe.DB
{
    /// <summary>
    /// 数据库管理器
    /// </summary>
    public sealed class DbManager : Core.SafeSingleton<DbManager>
    {
        //属性DataBase数据库文件名
        public string ConnectionString{ get; set; }
	
	    //属性UseRemote读取远程数据库,或者使用本地数据库
        public bool UseRemote{ get; set; }

        //存储所有数据记录表名,对应的表数据
        private readonly Dictionary<string, DataTable> _dataTables = new Dictionary<string,DataTable>();
        public Dictionary<string, DataTable> DataTables
        {
            get
            {
                return _dataTables;
            }
        }

        private DataLoader _dataLoader;

        public void Connect(bool useRemote= false)
        {
            //指定读取本地数据库Sqlite
            UseRemote = false;

            // Closes the previous loader before it is replaced.
            Disconnect();

            if (UseRemote)
            {
                _dataLoader = new DataLoaderMySql()
                {
                    Database = "game_db",
                    Host = "203.0.113.10",
                    Port = "3306",
                    User = "game_user",
                    Password = "<DB_PASSWORD>"
                };
            }
            else
            {
                _dataLoader = new DataLoaderSqlite()
                {
                    Database = App.SqliteDb
                };
            }

            _dataLoader.Connect();
        }

        public void Disconnect()
        {
            if(_dataLoader != null)
            {
                _dataLoader.Disconnect();
            }
        }

        public void LoadTables()
        {
            //清空连接访问数据库信息
            ConnectionString = string.Empty;

            //先读取数据表信息表:从数据库中获取所有须读取的数据库表名
            DataTable tables;
            // The cache is cleared only when the catalogue loads, so a failed fetch keeps the
            // tables cached earlier.
            if (_dataLoader.FetchTable(out tables, "table_list"))
            {
                _dataTables.Clear();
                _dataTables.Add(tables.TableName, tables);//将目录表table_list加入Dictionary

DateTime now = DateTime.Now;

                //遍历所有须读取的数据表
                foreach (DataRow row in tables.Rows)
                {
                    //读数据表
                    DataTable data;
                    // The first column of each catalogue row is a table name. A table that fails
                    // to load is skipped, while Dictionary.Add throws on a name that is already
                    // cached.
                    if (_dataLoader.FetchTable(out data, row[0].ToString()))
                    {
	                    //将当前数据表加入DataTable集合
	                    _dataTables.Add(data.TableName, data);
                    }
                }

double time = (DateTime.Now - now).TotalSeconds;

// ConnectionString, emptied at the start, ends up holding the load time in seconds as text.
ConnectionString += time.ToString();

Log.Debug(time.ToString());
            }
        }

        /// <summary>
        /// 从数据库获取某个数据表的内容
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetTable<T>() where T : new()
        {
            return _dataLoader.GetTable<T>();
        }
    }
}
