/*
 * Spawns the contents of one spawn space as soon as the component starts, looking the space up by
 * SpawnSpaceId through SpawnNpcSystem.
 */
using UnityEngine;
using Cafe;

public class TriggerEnterBattleScene : MonoBehaviour
{
    private int _spawnSpaceId;
    public int SpawnSpaceId
    {
        set { _spawnSpaceId = value; }
        get { return _spawnSpaceId; }
    }

    private SpaceMgr _spaceMgr;

    void Awake()
    {
        // The id is reset here, so SpawnSpaceId must be set after Awake and before Start. If no
        // manager is found, nothing spawns.
        _spawnSpaceId = 0;
    }
    // Use this for initialization
    void Start()
    {
        _spaceMgr = SpawnNpcSystem.Instance.GetSpaceMgr(_spawnSpaceId);
        if(_spaceMgr != null)
        {
            _spaceMgr.SpawnSpace();
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestory()
    {


    }
}
