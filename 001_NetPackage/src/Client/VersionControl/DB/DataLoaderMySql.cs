/*
 * A DataLoader variant whose GetTable turns a fetched DataTable into a list of T by reflection.
 * T's TableAttribute names the table, FetchTable supplies the rows, and each public property of T
 * is filled from the column with the same name. The connection hooks override DataLoader, and the
 * finalizer calls Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

using SQLite4Unity3d;

namespace Cafe.DB
{
    //读取远程MySql数据库
    public class DataLoaderMySql : DataLoader
    {
        ~DataLoaderMySql()
        {
            Disconnect();
        }

        /// <summary>
        /// 连接获取数据库句柄
        /// </summary>
        public override void Connect()
        {
            Disconnect();
        }

        /// <summary>
        /// 关闭数据库句柄
        /// </summary>
        public override void Disconnect()
        {
        }

        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>影响行数</returns>
        public override int Query(string sql)
        {
            return -1;
        }

        /// <summary>
        /// 执行数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>是否成功</returns>
        public override int Exec(string sql)
        {
            return -1;
        }

        /// <summary>
        /// 读取数据表
        /// </summary>
        /// <param name="table"></param>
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
        /// <returns></returns>
        public override List<T> GetTable<T>()
        {
            //MySQL数据库已经打开
            if (IsConnectionOpened)
            {
                // T must carry a TableAttribute; without one, indexing [0] throws, and this line
                // sits outside the try.
                TableAttribute attr = typeof(T).GetCustomAttributes(typeof(TableAttribute),false)[0] as TableAttribute;

                DataTable table;
                if (FetchTable(out table, attr.Name))
                {
                    try
                    {
                        // Properties are matched to columns by exact name, so each property of T
                        // needs a column in the row. Any failure in this block is logged and
                        // yields null.
                        PropertyInfo[] props = typeof(T).GetProperties();
		                List<T> lists = new List<T>();
		                for (int i=0; i<table.Rows.Count; ++i)
		                {
			                DataRow row = table.Rows[i];
			                // Activator needs a parameterless constructor, which the new()
			                // constraint on DbManager.GetTable guarantees for calls made through
			                // it.
			                object entry = Activator.CreateInstance(typeof(T));

			                for(int j=0; j<props.Length; ++j)
			                {
				                string strName = props[j].Name;
				                Type type = props[j].PropertyType;

                                // A DBNull cell prints as an empty string, so it is caught here
                                // too. Empty int and uint cells become 0 because
                                // Convert.ChangeType cannot turn an empty string into a number;
                                // other types go through ChangeType directly.
                                if ((row[strName] == null || row[strName].ToString().Length == 0) && (type == typeof(int) || type == typeof(uint)))
                                {
                                    props[j].SetValue(entry, 0, null);
                                }
                                else
                                {
                                    props[j].SetValue(entry, Convert.ChangeType(row[strName], type), null);
                                }
			                }

			                lists.Add((T)entry);
		                }

		                return lists;
                    }
                    catch (Exception ex)
                    {
                        Log.Debug("GetTable failed:" + ex.Message);

                        return null;
                    }
                }
            }

            return null;
        }

        //连接是否已经打开
        public bool IsConnectionOpened
        {
            get
            {
                return false;
            }
        }
    }

}
