/*
 * Integer codes for building resource ids and editor paths: first-level categories, second-level
 * picture folders, and directory, path, module, category, kind, parent and sub-node values.
 */
namespace WelvaBex.Managers.Res
{
    //ResId 各级编号 (一级: 1 单位 2 界面 3 音频 4 图片 5 特效 7 图集)
    public static class ResType
    {
        public const int UI = 2;
        public const int PIC = 4;
        //图片二级目录
        public const int CTYPE_TEXTURE = 2;
        public const int ZUIZHONG_ANNEIYEMIAN = 26;
    }

    public static class ResDirectory
    {
        public const int Prefab = 1;
        public const int Image = 4;
    }

    public static class ResPath
    {
        public const int Unit = 2;
        public const int UI = 10000;
    }

    public static class ModuleId
    {
        public const int MULTIPLAY = 2;
        public const int CUSTOM = 4;
    }

    public enum ResCat
    {
        Prefab = 2,
        Img = 4,
    }

    public enum ResKind
    {
        UIEvent = 1,
        UIRes = 2,
    }

    public enum ParentType
    {
        Window = 2,
    }

    public enum SubNode
    {
        ChooseCount = 1,
        BattlePause = 17,
        BG_33 = 33,
        BG_34 = 34,
    }

    public static class EditorAssetResUtil
    {
        //编辑器下资源的工程路径
        public static string getPath(int first, int second, int third)
        {
            // Joins the three levels into an editor project path, so getPath(ResType.PIC,
            // ResType.CTYPE_TEXTURE, ResType.ZUIZHONG_ANNEIYEMIAN) gives "Assets/Res/4/2/26".
            return string.Format("Assets/Res/{0}/{1}/{2}", first, second, third);
        }
    }
}
