/*
 * Base class whose static QueryAll loads every row of T's table: it reconnects DbManager, reads
 * through GetTable, disconnects and logs the count. Any exception, including a null result
 * reaching data.Count, is logged and gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using SQLite4Unity3d;

namespace Cafe.DB
{
    /// <summary>
    /// 查询结果
    /// </summary>
    public class QueryHelper<T> where T : class, new()
    {
        /// <summary>
        /// 读取进入 T 的一维数组中
        /// </summary>
        /// <returns></returns>
        public static List<T> QueryAll()
        {
	        TableAttribute attribute;
	        List<T> data;
	
	        try
	        {
                //初始化数据库连接
                DbManager.Current.Connect(DbManager.Current.UseRemote);
		
		        // T must carry a TableAttribute; its Name is used only in the log line.
		        attribute = (typeof(T).GetCustomAttributes(typeof(TableAttribute),false))[0] as TableAttribute;
		
                data = DbManager.Current.GetTable<T>();
		
                DbManager.Current.Disconnect();
		
		        Log.Info("[{0}] query `{1}` for ... {2} records.",
                    DbManager.Current.UseRemote ? "MySql" : "Sqlite",
			        attribute.Name, data.Count);

                return data;
            }
	        catch (Exception ex)
	        {
		        Log.Error("Error,table {0} read failed, {1} ", typeof(T), ex.Message);
	        }

            return new List<T>();
        }
    };
}
