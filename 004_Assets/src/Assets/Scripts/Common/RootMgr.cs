/*
 * Builds a category hierarchy for spawned objects that survives scene loads. Awake creates a
 * SpawnRoot holding five category roots (monster, NPC, role, trigger, other), and the properties
 * hand out their Transforms so other code can parent objects by category. CleanRoot destroys what
 * was placed under those roots but keeps the roots. The properties read fields that are only set
 * in Awake, so they must not be used before it runs.
 */
using UnityEngine;
using WelvaBex.Managers.Base;

public class RootMgr : MgrBase<RootMgr>
{
    private GameObject _spawnRoot;

    private GameObject _monsterRoot;

    private GameObject _npcRoot;

    private GameObject _roleRoot;

    private GameObject _triRoot;

    private GameObject _otherRoot;
    
    private string _spawnRootName;
    
    private string _monsterRootName;
    
    private string _npcRootName;

    private string _roleRootName;

    private string _triggerRootName;

    private string _otherRootName;
    
    void CreateSpawnRoot()
    {
        _spawnRootName = "SpawnRoot";
        _monsterRootName = "MonsterRoot";
        _npcRootName = "NpcRoot";
        _roleRootName = "RoleRoot";
        _triggerRootName = "TriggerRoot";
        _otherRootName = "OtherRoot";

        // CreateRoot reuses an active object already carrying the name, so a root left in the
        // scene is adopted rather than duplicated.
        _spawnRoot = CreateRoot(_spawnRootName);

        _monsterRoot = CreateRoot(_monsterRootName);
        _npcRoot = CreateRoot(_npcRootName);
        _roleRoot = CreateRoot(_roleRootName);
        _triRoot = CreateRoot(_triggerRootName);
        _otherRoot = CreateRoot(_otherRootName);
        
        // The category roots must be children of SpawnRoot, because the single DontDestroyOnLoad
        // call below only keeps SpawnRoot and its children.
        _monsterRoot.transform.SetParent(_spawnRoot.transform);
        _npcRoot.transform.SetParent(_spawnRoot.transform);
        _roleRoot.transform.SetParent(_spawnRoot.transform);
        _triRoot.transform.SetParent(_spawnRoot.transform);
        _otherRoot.transform.SetParent(_spawnRoot.transform);
        
        Object.DontDestroyOnLoad(_spawnRoot);
    }

    GameObject CreateRoot(string name)
    {
        // GameObject.Find sees only active objects, so an inactive object with the same name is
        // ignored and a new one is made.
        return GameObject.Find(name) == null ? new GameObject(name) : GameObject.Find(name);
    }
    private void Awake()
    {
        CreateSpawnRoot();
    }
    private void Start()
    {

    }
    private void OnDestroy()
    {
          
    }

    void CleanRootChildren(GameObject objRoot)
    {
        if (objRoot != null)
        {
            // Object.Destroy takes effect at the end of the frame, so childCount stays the same
            // during the loop. Counting down keeps each index valid either way.
            for (int i = objRoot.transform.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(objRoot.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// SpawnRoot and the five category roots are kept. Only their children are removed, so the
    /// properties stay valid after a clean.
    /// </summary>
    public void CleanRoot()
    {
        CleanRootChildren(_npcRoot);
        CleanRootChildren(_monsterRoot);
        CleanRootChildren(_roleRoot);
        CleanRootChildren(_triRoot);
        CleanRootChildren(_otherRoot);
    }

    public Transform NpcRoot { get { return _npcRoot.transform; } }
    public Transform MonsterRoot { get { return _monsterRoot.transform; } }
    public Transform RoleRoot { get { return _roleRoot.transform; } }
    public Transform TriggerRoot { get { return _triRoot.transform; } }
    public Transform OtherRoot { get { return _otherRoot.transform; } }
}
