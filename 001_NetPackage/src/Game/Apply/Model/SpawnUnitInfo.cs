namespace Cafe.Model
{
    /// <summary>
    /// Public fields. Position is signed, and the rest are unsigned.
    /// </summary>
    public class SpawnUnitInfo
    {
        public uint Unit_Status;
        public uint Unit_id;
        public int Unit_Pos_X;
        public int Unit_Pos_Y;
        public uint Unit_Cur_Hp;
        public uint Unit_Dir;
        public uint Unit_Instance_Id;
        public uint Goal_Id;
    }
}
