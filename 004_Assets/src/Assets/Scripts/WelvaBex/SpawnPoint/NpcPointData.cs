/*
 * Stores each unit of an NPC point as one string of "name:value" pairs separated by semicolons,
 * and answers lookups into it by unit index. Every getter splits the string again on each call,
 * first on ';' and then on ':', dropping empty pieces. An out-of-range index gives 0 or an empty
 * string instead of throwing.
 */
using System;
using System.Xml.Serialization;

namespace SpawnTool
{
    [Serializable]
    public class NpcPointData : MapPointData
    {
        [XmlAttribute]
        public string[] Units = new string[] { };

        /// <summary>
        /// Reads only the first entry and takes its last ':' piece, so "Id:12;HpMod:3;" yields 12,
        /// without checking that the name is Id. A null entry or non-numeric text yields 0 because
        /// TryParse leaves id at 0.
        /// </summary>
        public uint GetUnitId(int index)
        {
            uint id = 0;
            if (index >= 0 && index < Units.Length && Units[index] != null)
            {
                string[] contents = Units[index].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (contents.Length > 0)
                {
                    string[] words = contents[0].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 0)
                    {
                        uint.TryParse(words[words.Length - 1], out id);
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Searches all entries by name without regard to case, and the first match wins. Entries
        /// that don't split into exactly two pieces, like "Angle:" or "a:b:c", are ignored, so
        /// nothing matching yields an empty string.
        /// </summary>
        public string GetUnitAttrValue(int index, string attrName)
        {
            string attrValue = string.Empty;
            if (index >= 0 && index < Units.Length)
            {
                string[] contents = Units[index].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (contents.Length > 0)
                {
                    foreach (string content in contents)
                    {
                        string[] words = content.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length == 2 &&
                            String.Equals(words[0], attrName, StringComparison.OrdinalIgnoreCase))
                        {
                            attrValue = words[1];
                            break;
                        }
                    }
                }
            }

            return attrValue;
        }

        /// <summary>
        /// attrIndex counts entries from 0 in string order, with the Id entry at 0. A name comes
        /// back only for a two-piece entry; otherwise the result is an empty string.
        /// </summary>
        public string GetUnitAttrName(int index, int attrIndex)
        {
            string attrName = string.Empty;
            if (index >= 0 && index < Units.Length)
            {
                string[] contents = Units[index].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (contents.Length > 0 && attrIndex >= 0 && attrIndex < contents.Length)
                {
                    string content = contents[attrIndex];
                    string[] words = content.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 2)
                    {
                        attrName = words[0];
                    }
                }
            }

            return attrName;
        }

        /// <summary>
        /// Uses the same indexing and two-piece rule as GetUnitAttrName, so name and value for one
        /// attrIndex come from the same entry.
        /// </summary>
        public string GetUnitAttrValue(int index, int attrIndex)
        {
            string attrValue = string.Empty;
            if (index >= 0 && index < Units.Length)
            {
                string[] contents = Units[index].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (contents.Length > 0 && attrIndex >= 0 && attrIndex < contents.Length)
                {
                    string content = contents[attrIndex];
                    string[] words = content.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 2)
                    {
                        attrValue = words[1];
                    }
                }
            }

            return attrValue;
        }

        /// <summary>
        /// Counts non-empty ';' entries, so a trailing ';' adds nothing: "Id:5;HpMod:20;" gives 2.
        /// </summary>
        public int GetUnitAttrCount(int index)
        {
            if (index >= 0 && index < Units.Length)
            {
                string[] contents = Units[index].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                return contents.Length;
            }

            return 0;
        }

        public int GetUnitNum()
        {
            return this.Units.Length;
        }
    }
}
