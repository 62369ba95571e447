/*
 * Spawns one spawn space the first time any collider enters this object's trigger, using the
 * SpaceMgr looked up for SpaceId in Start.
 */
using UnityEngine;
using Cafe;

public class TriggerOrderSpawn : MonoBehaviour
{
    private int _spaceId;
    public int SpaceId
    {
        get { return _spaceId; }
        set { _spaceId = value; }
    }

    bool _once;

    SpaceMgr _spaceMgr;

    void Awake()
    {
        _spaceId = 0;
        _once = true;
    }
    // Use this for initialization
    void Start()
    {
        _spaceMgr = SpawnNpcSystem.Instance.GetSpaceMgr(_spaceId);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestory()
    {


    }

    void OnTriggerEnter(Collider other)
    {
        // _once makes later entries do nothing. If no manager was found, the flag stays set and
        // nothing spawns.
        if (_once && _spaceMgr != null)
        {
            _once = false;
            _spaceMgr.SpawnSpace();
        }
    }
}
