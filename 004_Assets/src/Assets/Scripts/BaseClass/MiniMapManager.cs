/*
 * Scrolls a minimap panel so the local player stays centred, and places one marker for each player
 * unit. Update shifts the panel by the player's position times Size, rescans units for new players
 * every 2 seconds, and positions the markers. setSize supplies the world-to-panel scale, which is
 * 0 until it is called.
 */
using System.Collections.Generic;
using Cafe;
using static Cafe.Core.Object;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

public class MiniMapManager : MonoBehaviour
{
    Dictionary<UnitID, GameObject> playerPool = new Dictionary<UnitID, GameObject>();

    float Size;
    RectTransform localRectTransform;
    /// <summary>
    /// Starting at 2 means the first Update that finds a player passes the check and builds markers
    /// at once.
    /// </summary>
    float checkTime = 2;
    // Use this for initialization
    void Start()
    {
        localRectTransform = this.gameObject.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.Current == null) return;
        checkTime += Time.deltaTime;
        if (checkTime > 2)
        {
            checkTime = 0;
            makePool();
        }
        Vector3 mainPos = Player.Current.transform.position;
        localRectTransform.anchoredPosition = mainPos * Size * (-1);

        foreach (KeyValuePair<UnitID, GameObject> kv in playerPool)
        {
            GameUnit unit = GameUnit.GetGameUnit(kv.Key);
            if (unit == null) continue;
            Vector2 offset = new Vector2(unit.Pos.x - mainPos.x,unit.Pos.y - mainPos.y);
            // Adding the player's scaled position cancels the panel's own negative shift, so each
            // marker sits at the unit's x/y position times Size in panel space.
            kv.Value.GetComponent<RectTransform>().anchoredPosition = offset * Size + (Vector2)mainPos * Size;
        }
    }

    void makePool()
    {
        var currentUnity = GameUnit.All;
        foreach (KeyValuePair<UnitID, ObjectID> kv in currentUnity)
        {
            GamePlayer unit = GameUnit.GetGameUnit(kv.Key) as GamePlayer;
            if (unit == null) continue;
            // Units that already have a marker are skipped and no marker is ever removed, so each
            // player gets exactly one; units that disappear are only skipped in Update.
            if (playerPool.ContainsKey(unit.UnitId)) continue;
            GameObject prefab = ResManager.Current.LoadPrefab(ResId.mk(10000, 1, 1));
            if(prefab != null){
                GameObject point = GameObject.Instantiate(prefab);
                playerPool.Add(unit.UnitId, point);
                FunctionExtra.AddChildAndReset(this.transform, point);
            }
        }
    }

    public void setSize(float _Size)
    {
        Size = _Size;
    }
}
