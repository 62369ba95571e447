/*
 * Marks the map the player is entering. The first time the player's own collider enters this
 * trigger, it picks the window type for the configured map level and records that level as the
 * current one. The player object is looked up from Player.Current on each entry until it is found,
 * and a one-shot flag armed in Start blocks every later entry.
 */
using UnityEngine;
using Cafe;

public class TriggerEnterMap : MonoBehaviour
{
    private int _mapLevel;
    /// <summary>
    /// The map level this trigger reports, compared against GameEnum.MapLevelEnum values cast to
    /// int.
    /// </summary>
    public int MapLevle
    {
        set{ _mapLevel = value;}
        get{ return _mapLevel;}
    }

    /// <summary>
    /// True until the first qualifying entry. Only Start sets it to true, so the switch below runs
    /// at most once per component instance.
    /// </summary>
    bool _isOnce;

    GameObject _myPlayer;

    // Use this for initialization
    void Start()
    {
        _isOnce = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // The player object is cached once found. While Player.Current is null, _myPlayer stays
        // null and no collider matches it, so earlier entries do nothing.
        if (_myPlayer == null)
            _myPlayer = Player.Current != null ? Player.Current.gameObject : null;
        if (other.gameObject == _myPlayer && _isOnce == true)
        {
            _isOnce = false;

            // Levels not listed here leave WinType unchanged, but CurLevelId is still set below.
            // For example, all six field passes give FIELDWIN.
            switch(MapLevle)
            {
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_ARENA:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.ARENAWIN;
                    break;
                case (int)GameEnum.MapLevelEnum.MAP_AR:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.ARWIN;
                    break;
                case (int)GameEnum.MapLevelEnum.MAP_MAIN_CITY:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.MAINWIN;
                    break;
                case (int)GameEnum.MapLevelEnum.MAP_MAZE:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.TOWERWIN;
                    break;
                case (int)GameEnum.MapLevelEnum.MAP_PET_DOG:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.PETLEVELWIN;
                    break;
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS1 :
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS2:
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS3:
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS4:
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS5:
                case (int)GameEnum.MapLevelEnum.MAP_BATTLE_FIELD_PASS6:
                    LevelDataManager.Instance.WinType = GameEnum.WindowType.FIELDWIN;
                    break;


            }
            LevelSystem.CurLevelId = MapLevle;
        }
    }
}
