/*
 * Map point record with an extra Force number written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace SpawnTool
{
    [Serializable]
    public class EntryPointData : MapPointData
    {
        [XmlAttribute]
        public uint Force;
    }
}
