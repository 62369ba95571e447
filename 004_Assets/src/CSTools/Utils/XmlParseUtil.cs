/*
 * Parses trimmed text to int, returning 0 for null or unparsable text.
 */
namespace WelvaBex.Utils.Xml
{
    public static class XmlParseUtil
    {
        public static int ParseInt(string value)
        {
            int result;
            return value != null && int.TryParse(value.Trim(), out result) ? result : 0;
        }
    }
}
