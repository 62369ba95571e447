/*
 * Converts bracket markup into Unity rich-text tags, shows large counts with a 万 suffix, fills
 * numbered {n} placeholders and checks digit-only strings. All members are static, and the only
 * shared state is two Regex instances.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using WelvaBex.Managers.Res;

/*用法和unity UI 里的Text大致相同*/

namespace GARROLIX.Utils
{
    public class CStrUtil
    {
        public static Regex NumReg = new Regex(@"^\d+$");


        //标记
        // [b][/b] 加粗
        // [i][/i] 斜体
        private static Regex FlagReg = new Regex(@"\[.*?\]");


        public static string toRealStr(string src)
        {
            // The lazy pattern matches each shortest [...] token. Each recognised token is
            // replaced everywhere in src at once, so later matches of the same token find nothing
            // left to change. Unrecognised tokens stay as written.
            MatchCollection matches = FlagReg.Matches(src);
            foreach (Match m in matches)
            {
                string replaceKey = m.Value;
                if (replaceKey == "[b]")
                {
                    src = src.Replace(replaceKey, "<b>");
                }
                if (replaceKey == "[/b]")
                {
                    src = src.Replace(replaceKey, "</b>");
                }
                if (replaceKey == "[i]")
                {
                    src = src.Replace(replaceKey, "<i>");
                }
                if (replaceKey == "[/i]")
                {
                    src = src.Replace(replaceKey, "</i>");
                }
                if (replaceKey.StartsWith("[s="))
                {
                    // Substring(3, Length - 4) strips the leading "[s=" and the trailing "]", so
                    // "[s=24]" becomes "<size=24>". The same slicing turns "[c=ff0000]" into
                    // "<color=#ff0000>".
                    string number = replaceKey.Substring(3, replaceKey.Length - 4);
                    src = src.Replace(replaceKey, "<size=" + number + ">");
                }
                if (replaceKey == "[/s]")
                {
                    src = src.Replace(replaceKey, "</size>");
                }
                if (replaceKey.StartsWith("[c="))
                {
                    string number = replaceKey.Substring(3, replaceKey.Length - 4);
                    src = src.Replace(replaceKey, "<color=#" + number + ">");
                }
                if (replaceKey == "[/c]")
                {
                    src = src.Replace(replaceKey, "</color>");
                }
            }

            return src;
        }

        public static string Num2MoneyStr(uint val)
        {
            // Values of 100000 and up are divided by 10000 with integer division, which drops the
            // remainder: 123456 becomes "12万", while 99999 is printed whole.
            if (val >= 100000)
                return string.Format("{0}万", val / 10000);

            return val.ToString();
        }

        public static string KnitString(string info, params string[] values)
        {
            var message = info;
            for (int i = 0; i < values.Length; i++)
            {
                // Placeholders are replaced in index order, so text inserted for {0} that itself
                // contains "{1}" is replaced again in the next pass. Indices beyond the supplied
                // values are left untouched.
                var replaceMsg = "{" + i + "}";
                message = message.Replace(replaceMsg, values[i]);
            }
            return message;
        }


        public static string KnitString(string info, List<string> values)
        {
            var message = info;
            for (int i = 0; i < values.Count; i++)
            {
                var replaceMsg = "{" + i + "}";
                message = message.Replace(replaceMsg, values[i]);
            }
            return message;
        }

        public static string KnitString(string info, List<uint> values)
        {
            var message = info;
            for (int i = 0; i < values.Count; i++)
            {
                var replaceMsg = "{" + i + "}";
                message = message.Replace(replaceMsg, values[i].ToString());
            }
            return message;
        }



        public static bool isNumberic(string message, out int result)
        {
            result = -1;
            // The pattern allows only digits, so signs and decimals return false with result -1. A
            // digit string too large for int makes int.Parse throw instead of returning false.
            if (NumReg.IsMatch(message))
            {
                result = int.Parse(message);
                return true;
            }
            return false;
        }
    }
}
