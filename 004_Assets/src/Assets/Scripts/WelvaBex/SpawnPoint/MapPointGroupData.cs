/*
 * Group record holding Id, previous group Id and trigger strings as XML attributes; the point
 * records are excluded from the XML. Each trigger string is comma-separated with the type number
 * first. The two getters split it and return a default for a missing index or entry.
 */
using System;
using System.Xml.Serialization;

namespace SpawnTool
{
    using Cafe;

    public class MapPointGroupData : MapObjectData
    {
        [XmlAttribute]
        public uint Id;
        [XmlAttribute]
        public uint PrevId;
        [XmlAttribute]
        public string[] Triggers = new string[] { };

        [XmlIgnore]
        public MapPointData[] AllPointDatas = new MapPointData[] { };

        public TriggerTypeID GetTriggerTypeId(int index)
        {
            // Stays 0 when the index is out of range, the string is empty, or the first entry does
            // not parse; 0 is then cast to TriggerTypeID.
            int tmp = 0;
            if (index >= 0 && index < this.Triggers.Length)
            {
                string[] contents = this.Triggers[index].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (contents.Length > 0)
                {
                    int.TryParse(contents[0], out tmp);
                }
            }

            return (TriggerTypeID)tmp;
        }

        public string[] GetTriggerParams(int index)
        {
            if (index >= 0 && index < this.Triggers.Length)
            {
                string[] contents = this.Triggers[index].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // For example, "2,5,3" gives {"5","3"}, while a string holding only the type gives
                // an empty array.
                if (contents.Length > 1)
                {
                    string[] rest = new string[contents.Length - 1];
                    Array.Copy(contents, 1, rest, 0, rest.Length);
                    return rest;
                }
            }

            return new string[] { };
        }
    }
}
