/*
 * Gameplay enums grouped under GameEnum: states, affects, map item points, sex, spawn order, maps,
 * settlement windows, drop item types and a default action. Explicit numbers must keep matching
 * their outside sources, while enums without numbers count from 0 in declaration order.
 */
namespace Cafe
{
    public static class GameEnum
    {
        //单位状态（服务器状态位 + 1）
        public enum StateType
        {
            Born = 1,
            Die_Body = 7,
            Attack_Body = 8,
            Active = 23,
        }

        public enum AffectType
        {
            HitBack = 1,
        }

        //地图道具点类型（itm文件第6列）
        public enum ItemType
        {
            None = 0,
            Item = 1,
            Submit = 3,
            Slow = 4,
            Watch = 5,
        }

        public enum RoleSex
        {
            Boy = 1,
            Girl = 2,
        }

        public enum SpawnType
        {
            ENTERSPAWN,
            ORDERSPAWN,
        }

        public enum MapLevelEnum
        {
            /// <summary>
            /// MAP_MAIN_CITY is 0 and each later map counts up by one, so MAP_BATTLE_FIELD_PASS6 is
            /// 10; reordering changes the numbers.
            /// </summary>
            MAP_MAIN_CITY,
            MAP_BATTLE_ARENA,
            MAP_AR,
            MAP_MAZE,
            MAP_PET_DOG,
            MAP_BATTLE_FIELD_PASS1,
            MAP_BATTLE_FIELD_PASS2,
            MAP_BATTLE_FIELD_PASS3,
            MAP_BATTLE_FIELD_PASS4,
            MAP_BATTLE_FIELD_PASS5,
            MAP_BATTLE_FIELD_PASS6,
        }

        //结算界面类型
        public enum WindowType
        {
            MAINWIN,
            ARENAWIN,
            ARWIN,
            TOWERWIN,
            PETLEVELWIN,
            FIELDWIN,
        }

        public enum DropItemType
        {
            PLAYERRESOURCE = 1,
            /// <summary>
            /// ITEM follows PLAYERRESOURCE = 1, so ITEM is 2 and PET is 3.
            /// </summary>
            ITEM,
            PET,
        }

        public enum GameAction
        {
            Default,
        }
    }
}
