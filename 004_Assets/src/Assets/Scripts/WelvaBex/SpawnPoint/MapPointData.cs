/*
 * Serialized map point: an Id and a six-integer Geos array as XML attributes. Read-only properties
 * name each slot.
 */
using System;
using System.Xml.Serialization;

namespace SpawnTool
{
    using Cafe;


    [Serializable]
    public class MapPointData : MapObjectData
    {
        [XmlAttribute]
        public uint Id;
        [XmlAttribute]
        public int[] Geos = new int[6];

        public int X
        {
            get { return this.Geos[0]; }
        }
        public int Y
        {
            get { return this.Geos[1]; }
        }
        public int Angle
        {
            get { return this.Geos[2]; }
        }
        public int RadiusX
        {
            get { return this.Geos[3]; }
        }
        public int RadiusY
        {
            get { return this.Geos[4]; }
        }
        /// <summary>
        /// The int is cast straight to the enum, so a number that matches no AreaShape member is
        /// kept as a bare value.
        /// </summary>
        public AreaShape Shape
        {
            get { return (AreaShape)this.Geos[5]; }
        }

    }
}
