/*
 * Root object for XML spawn data. Each array holds one kind of point or group and is serialized as
 * repeated elements with the given name directly under SpawnData.
 */
using System.Xml.Serialization;

namespace SpawnTool
{
    [XmlRoot("SpawnData")]
    public class SpawnToolData
    {
        /// <summary>
        /// The arrays start empty, so a newly built instance has no null collections.
        /// </summary>
        [XmlElement("NpcPts")]
        public NpcPointData[] NpcPointDatas = new NpcPointData[0];

        [XmlElement("EntryPts")]
        public EntryPointData[] EntryPointDatas = new EntryPointData[0];

        [XmlElement("RevivePts")]
        public RevivePointData[] RevivePointDatas = new RevivePointData[0];

        [XmlElement("TelePts")]
        public TelePointData[] TelePointDatas = new TelePointData[0];

        [XmlElement("PlotPts")]
        public PlotPointData[] PlotPointDatas = new PlotPointData[0];

        [XmlElement("MapPts")]
        public MapPointData[] MapPointDatas = new MapPointData[0];
        
        [XmlElement("RandGroups")]
        public RandGroupData[] RandGroupDatas = new RandGroupData[0];

        [XmlElement("PtGroups")]
        public PointGroupData[] PointGroupDatas = new PointGroupData[0];
    }
}
