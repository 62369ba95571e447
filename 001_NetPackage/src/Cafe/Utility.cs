/*
 * Static helpers for parsing delimited table strings into typed arrays, converting strings and
 * Unix times, saving and loading XML through XmlSerializer, comparing floats, testing bits,
 * packing a yaw into one byte, and working with files. The helpers stand alone; the only internal
 * calls are from WriteAllBytes and WriteAllText to CreateDirectory. The try-wrapped file helpers
 * log the exception's stack trace and return null or nothing, while the XML helpers let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Cafe {
    public static class Utility {
        /// <summary>
        /// Splits on ';' and drops only a trailing empty piece: "4;x;7;" gives [4,0,7], because
        /// text TryParse cannot read becomes 0. "1;;2" gives [1,0,2], and "" gives an empty array.
        /// </summary>
        public static int[] ParseDBArray(string str) {
            string[] strArr = str.Split(';');
            int count = strArr.Length;
            if (count > 0 && strArr[count - 1].Length < 1) {
                --count;
            }
            if (count > 0) {
                int[] i32Arr = new int[count];
                for (int i = 0; i < count; ++i) {
                    int out_num = 0;
                    int.TryParse(strArr[i], out out_num);
                    i32Arr[i] = out_num;
                }
                return i32Arr;
            }
            return new int[0];
        }

        public static T[] SplitText<T>(string text, char delimiter) {
            // Only the text after the last '|' is split, so "hp|10,20,,30" with ',' gives
            // [10,20,30], with empty pieces dropped. Types that are neither primitive, class nor
            // enum, such as decimal, match no branch and produce an empty array.
            int pos = text.LastIndexOf("|", StringComparison.Ordinal);
            string str =  pos >= 0 ?  text.Substring(pos+1) : text;
            string[] strArr = str.Split(new char[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            List<T> list = new List<T>();

            Type t = typeof(T);
            if (t.IsPrimitive || t.IsClass) {
                foreach (string item in strArr) {
                    list.Add((T)Convert.ChangeType(item, typeof(T)));
                }
            } else if (t.IsEnum) {
                foreach (string item in strArr) {
                    // Enum pieces must be numeric text: each one is converted to int and the boxed
                    // int is cast to T, which needs an int underlying type.
                    list.Add((T)Convert.ChangeType(item, typeof(int)));
                }
            }
            return list.ToArray();
        }

        public static T[] SplitText<T>(string text, string str) {
            int pos = text.LastIndexOf("|", StringComparison.Ordinal);
            string t_str =  pos >= 0 ?  text.Substring(pos+1) : text;
            // Every character of str acts as a separate delimiter, so ",;" splits on either a
            // comma or a semicolon, not on the pair.
            string[] strArr = t_str.Split(str.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<T> list = new List<T>();

            Type t = typeof(T);
            if (t.IsPrimitive || t.IsClass) {
                foreach (string item in strArr) {
                    list.Add((T)Convert.ChangeType(item, typeof(T)));
                }
            } else if (t.IsEnum) {
                foreach (string item in strArr) {
                    list.Add((T)Convert.ChangeType(item, typeof(int)));
                }
            }
            return list.ToArray();
        }

        public static T ConvertFromString<T>(string text) {
            // The one-element array supplies default(T) for types that are neither primitive nor
            // enum, string included, so those always come back as default. Null or empty text
            // gives 0 for numbers and enums.
            T[] result = new T[1];
            Type t = typeof(T);
            if (t.IsPrimitive) {
                if (string.IsNullOrEmpty(text)) {
                    result[0] = (T)Convert.ChangeType(0, typeof(T));
                } else {
                    result[0] = (T)Convert.ChangeType(text, typeof(T));
                }
            } else if (t.IsEnum) {
                if (string.IsNullOrEmpty(text)) {
                    result[0] = (T)Convert.ChangeType(0, typeof(int));
                } else {
                    result[0] = (T)Convert.ChangeType(text, typeof(int));
                }
            }
            return result[0];
        }

        public static DateTime FromCTime(this uint t) {
            // Treats t as seconds since the Unix epoch and returns a UTC DateTime; for example, 60
            // gives one minute past the epoch.
            return (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddSeconds((double)t);
        }

        public static void SaveXml<T>(string path, T value) {
            XmlSerializer ss = new XmlSerializer(typeof(T));
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            // The target folder is created first because XmlWriter.Create does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (XmlWriter w = XmlWriter.Create(path, ws)) {
                ss.Serialize(w, value);
            }
        }
        public static T LoadXml<T>(string path) {
            XmlSerializer ss = new XmlSerializer(typeof(T));
            using (XmlReader r = XmlReader.Create(path)) {
                return (T)ss.Deserialize(r);
            }
        }
        
        public static bool equal (float f1, float f2) {
            // Compares the squared difference, so floats count as equal when they differ by less
            // than 0.01 (0.01 squared is 0.0001); for the double version the threshold works out
            // to about 0.0032.
            return ((f1-f2)*(f1-f2) < 0.0001f);
        }
        public static bool equal (double d1, double d2) {
            return ((d1-d2)*(d1-d2) < 0.00001);
        }
        public static bool equal<T1,T2>() {
            return typeof(T1) == typeof(T2);
        }
        public static bool check_bit(uint b,int bit)
        {
            // The range check matters because C# masks a uint shift count to its low five bits, so
            // bit 32 would otherwise test bit 0.
            if(bit >= 0 && bit < 32)
            {
                return ((b>>bit) & 1) != 0;
            }
            return false;
        }


        #region Helper function
        public static byte yaw2byte(uint yaw)
        {
            // Packs yaw degrees into 0..254, reversed and offset so that 90 maps to 0; yaw 0 gives
            // (450 % 360) * 255 / 360 = 63. Integer division loses precision: byte2yaw(63) gives
            // (450 - 88) % 360 = 2.
            return (byte)((450-yaw%360)%360 * 255 / 360);
        }
        public static uint byte2yaw(byte byteYaw)
        {
            return (uint)(450 - byteYaw * 360 / 255) % 360;
        }
        #endregion

        public static bool FileExist(string filePath) {
            return File.Exists(filePath);
        }

        public static void CreateDirectory(string path) {
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
        }

        public static byte[] ReadAllBytes(string path) {
            try {
                return File.ReadAllBytes(path);
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
                return null;
            }
        }

        public static void WriteAllBytes(string path, byte[] data) {
            try {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
                    CreateDirectory(dir);
                }
                // An existing file is deleted before writing, and the method returns normally even
                // when the write fails, because the error goes only to the log.
                if (File.Exists(path)) {
                    File.Delete(path);
                }
                File.WriteAllBytes(path, data);
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
            }
        }

        public static void DeleteFile(string path) {
            try {
                if (File.Exists(path)) {
                    File.Delete(path);
                }
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
            }
        }

        public static void DeleteFolder(string path) {
            try {
                if (Directory.Exists(path)) {
                    // Deletes recursively, including all files and subfolders; a missing folder
                    // does nothing.
                    Directory.Delete(path, true);
                }
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
            }
        }

        public static string ReadAllText(string path) {
            try {
                return File.ReadAllText(path);
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
                return null;
            }
        }

        public static void WriteAllText(string path, string data) {
            try {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
                    CreateDirectory(dir);
                }
                File.WriteAllText(path, data);
            } catch (Exception e) {
                Log.Debug(e.StackTrace);
            }
        }
    }
}
