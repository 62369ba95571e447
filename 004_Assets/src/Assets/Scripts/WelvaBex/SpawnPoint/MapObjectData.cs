/*
 * Empty base record that the map point and group records extend.
 */
using System;

namespace SpawnTool
{
    using System.Xml.Serialization;


    [Serializable]
    public class MapObjectData
    {
    }
}
