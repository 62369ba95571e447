/*
 * Turns text into typed objects. GetValue picks a conversion by the requested type. For List<T> it
 * splits the text with ParseList and converts each piece by calling itself with the element type.
 * Unsupported types are logged and yield null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using WelvaBex.Managers.Res;

namespace GARROLIX.Utils
{
    public class CUtil
    {
        #region 类型解析
        /// <summary>
        /// Either a comma or a semicolon separates list items, and both may appear in the same
        /// string.
        /// </summary>
        private static char[] SplitChats = new char[] { ',', ';' };

        /// <summary>
        /// 将数据转换为对应的类型 value不能为 Null
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object GetValue(string value, Type type)
        {
            if (type == null)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return value;
            }
            //int 
            if (type == typeof(int))
            {
                // Empty or null text gives zero for every numeric type. Integer types go through
                // double first, so "3.0" is accepted. Convert then rounds to the nearest value,
                // with halves going to even, so "2.5" gives 2 and "3.7" gives 4. Out-of-range
                // values throw OverflowException.
                if (string.IsNullOrEmpty(value))
                {
                    return 0;
                }
                return Convert.ToInt32(Convert.ToDouble(value));
            }
            if (type == typeof(float))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0f;
                }
                // float and double use Parse directly, so malformed text throws FormatException
                // instead of yielding zero.
                return float.Parse(value);
            }
            //byte 
            if (type == typeof(byte))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return (byte)0;
                }
                return Convert.ToByte(Convert.ToDouble(value));
            }

            //sbyte 
            if (type == typeof(sbyte))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return (sbyte)0;
                }
                return Convert.ToSByte(Convert.ToDouble(value));
            }
            //uint
            if (type == typeof(uint))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0u;
                }
                return Convert.ToUInt32(Convert.ToDouble(value));
            }

            //short
            if (type == typeof(short))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return (short)0;
                }
                return Convert.ToInt16(Convert.ToDouble(value));
            }

            //long
            if (type == typeof(long))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0L;
                }
                return Convert.ToInt64(Convert.ToDouble(value));
            }

            //ushort
            if (type == typeof(ushort))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return (ushort)0;
                }
                return Convert.ToUInt16(Convert.ToDouble(value));
            }

            //ulong
            if (type == typeof(ulong))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0ul;
                }
                return Convert.ToUInt64(Convert.ToDouble(value));
            }

            //double
            if (type == typeof(double))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0d;
                }
                return double.Parse(value);
            }

            //bool
            if (type == typeof(bool))
            {
                // The comparison is case-insensitive after trimming. Only "1" and "true" give
                // true; every other string gives false. A null value throws here because it is not
                // checked first.
                value = value.ToLower().Trim();
                if (value == "1" || value == "true")
                    return true;
                return false;
            }
            //枚举
            if (type.BaseType == typeof(Enum))
            {
                // Blank text gives the enum's zero value through Activator. Otherwise Enum.Parse
                // takes a member name or a number, matches case-sensitively and throws for unknown
                // names.
                if (value.Trim() == string.Empty)
                    return Activator.CreateInstance(type);

                return Enum.Parse(type, value);
            }

            if (type == typeof(ResId))
            {
                return ResId.Parse(value);
            }

            // 泛型的List<T>转换 (递归调用).
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type genericType = type.GetGenericArguments()[0];                     //获取参数的类型.
                List<string> strList = ParseList(value);
                // The list is built through reflection on its parameterless constructor and its
                // Add method, so each element follows the same conversion rules as a single value.
                object objList = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                foreach (string s in strList)
                {
                    object entry = GetValue(s, genericType);
                    type.GetMethod("Add").Invoke(objList, new[] { entry });
                }

                return objList;
            }
            Loger.LogError("不支持的类型: " + type);
            return null;
        }

        public static List<string> ParseList(string strList)
        {
            List<string> result = new List<string>();
            // Null or empty input gives an empty list rather than null.
            if (string.IsNullOrEmpty(strList))
            {
                return result;
            }
            string str = strList.Trim();
            if (string.IsNullOrEmpty(strList))
            {
                return result;
            }
            // Empty pieces from adjacent separators are dropped, but a whitespace-only piece is
            // kept as an empty string after trimming: " 1, ,2;;3" gives "1", "", "2", "3".
            string[] strs = str.Split(SplitChats);
            foreach (string s in strs)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    result.Add(s.Trim());
                }
            }
            return result;
        }
        #endregion
    }
}
