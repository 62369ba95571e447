/*
 * Base component for editable map objects. Subclasses override the hooks to load a record
 * (SetData), export one (ToData), apply it to the scene (ToView), and sync fields to or from the
 * transform. Every default here does nothing except return an empty record or an "Mo" name.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace SpawnTool
{
    public class MapObjectCom : MonoBehaviour
    {
        public uint Id;

        public virtual void SetData(MapObjectData data)
        {
        }

        public virtual MapObjectData ToData()
        {
            return new MapObjectData();
        }

        public virtual void ToView()
        {
        }

        public virtual void UpdateSceneView()
        {
        }

        public virtual void UpdateInspectorView()
        {
        }

        public virtual void Destroy()
        {
        }

        public virtual string GetGameObjectName()
        {
            return "Mo" + Id;
        }
    }

    
}
