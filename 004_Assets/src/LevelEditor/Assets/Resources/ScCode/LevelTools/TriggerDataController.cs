/*
 * Lazily created singleton that holds the editor's working set of spawn triggers in SpTriData. It
 * adds new triggers to that set with generated ids and hands trigger data to Utility to save or
 * load as XML.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using WelvaBex;

public class TriggerDataController
{

    private static TriggerDataController _instance = null;
    private int _index;

    private TriggerDataController()
	{
    }

    public static TriggerDataController Instance 
    {
        get
        {
            if(_instance == null)
            {
                _instance = new TriggerDataController ();
            }

            return _instance;
        }
    }

    public SpawnTriggerData SpTriData = new SpawnTriggerData();

    /// <summary>
    /// 保存出生触发器对象
    /// </summary>
    /// <param name="xmlName"></param>
    public void SaveSpawnTriggerData(string xmlName, SpawnTriggerData value)
    {
        string path;
        path = Application.dataPath + "/Resources/LevelEditor/TriggerData/";

        // The file goes into the TriggerData folder under the project's data path with _Trigger
        // appended, so Level1 is saved as Level1_Trigger.xml.
        xmlName += "_Trigger";
        Utility.SaveXml<SpawnTriggerData>(Path.Combine(path, xmlName + ".xml"), value);
    }
    
    public SpawnTriggerData LoadSpawnTriggerData(string xmlName)
    {
        // xmlName goes to Utility.LoadXml unchanged, with no folder or suffix added as in the save
        // path.
        SpawnTriggerData val = Utility.LoadXml<SpawnTriggerData>(xmlName);
        return val;
    }

    public void AddSpawnTriggerData()
    {
        // The id comes from the current count alone. With two triggers already in the list, the
        // new one gets 3003.
        _index = SpTriData.Triggers.Count + 1;

        SpawnTrigger sp = new SpawnTrigger();
        sp.Id = 3000 + _index;
        SpTriData.Triggers.Add(sp);
    }
}
