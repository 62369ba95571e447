/*
 * Defines level configuration rows and an icon name lookup. Level keeps scene, spawn, camera,
 * music and target settings, several as raw strings, and classifies its mode from numeric Type
 * ranges. Icon holds one static id-to-name table shared by the whole process, empty until
 * LoadTable fills it from the DB icon table.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class Level
    {
        public LevelID Id { get; set; }
        public string Name { get; set; }
        public uint Type { get; set; }
        public uint SceneId { get; set; }
        public int BirthX { get; set; }
        public int BirthY { get; set; }
        public string NpcCfg { get; set; }
        public string TargetCfg { get; set; }
        public string OpenTime { get; set; }
        public uint LifeTime { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// These point lists and targets are stored on the row as unparsed strings.
        /// </summary>
        public string ReviveIds { get; set; }          // 复活点表 
        public string LevelTarget1 { get; set; }       // 目标1 
        public string LevelTarget2 { get; set; }       // 目标2 
        public string LevelTarget3 { get; set; }       // 目标3 
        public string LevelTarget4 { get; set; }       // 目标4 
        public string BirthPoint { get; set; }         // 出生点1~N 
        public string JumpPoint { get; set; }	       // 跳转点1~N 
        public string RevivePoint { get; set; }        // 复活点1~N 
        public int CameraRot { get; set; }
        public float CameraHeight { get; set; }
        public float CameraLength { get; set; }
        public string Bgms { get; set; }               // 矩阵的第一列是BGM路径，其余四列作为预留字段
        public uint BgmPlay { get; set; }              // 按照顺序循环0，随机1
        public int DragDead { get; set; }              // 玩家死亡视角拖拽
        public uint Plot { get; set; }
        public int PlaceStone { get; set; }	// 场景是否摆放石头过河模型
        public int CharacterLevel { get; set; }
        public int LoadingCate { get; set; }
        public string weather { get; set; }

        /// <summary>
        /// True only for Type 201 to 209 inclusive, e.g. 205 passes and 210 does not; the 3v3 and
        /// solo ranges below do not overlap it, so at most one of the three checks holds.
        /// </summary>
        public bool Is1v4()
        {
            return Type >= 201 && Type <= 209;
        }

        public bool Is3v3()
        {
            return Type >= 301 && Type <= 304;
        }

        public bool IsSolo()
        {
            return Type >= 401 && Type <= 412;
        }
    }

    public class Icon
    {
        static Dictionary<int, string> _icons;

        static Icon()
        {
            _icons = new Dictionary<int, string>();
        }

        public static string GetIconName(int id)
        {
            // Falls back to the id as text, e.g. an unloaded id 1203 gives "1203".
            return _icons.ContainsKey(id) ? _icons[id] : id.ToString();
        }

        public static void LoadTable()
        {
            // A repeated id keeps the last row read; the table is not cleared first, so a second
            // call keeps ids that are missing from the new data.
            foreach (DB.IconTable entry in DB.QueryHelper<DB.IconTable>.QueryAll())
                _icons[entry.id] = entry.icon;
        }

        public int Id { get; set; }
        public string Name { get; set; }
    }
}
