/*
 * Map point record with an extra Plot number written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace SpawnTool
{
    [Serializable]
    public class PlotPointData : MapPointData
    {
        [XmlAttribute]
        public uint Plot;
    }
}
