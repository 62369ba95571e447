/*
 * Container for three lists of spawn records: units, groups and spaces. The constructor creates
 * each list empty, so callers can add to them without null checks.
 */
using System.Collections.Generic;

public class CafeSpawnData
{
    public List<SpawnUnitData> UnitDatas;
    public List<SpawnUnitGroupData> GroupDatas;
    public List<SpawnUnitSpaceData> SpaceDatas;

    public CafeSpawnData()
    {
        UnitDatas = new List<SpawnUnitData>();
        GroupDatas = new List<SpawnUnitGroupData>();
        SpaceDatas = new List<SpawnUnitSpaceData>();
    }
}
