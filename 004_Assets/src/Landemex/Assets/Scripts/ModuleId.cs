namespace Landemex.UI
{
    /// <summary>
    /// 资源ID(ResId.mk)的一级编号: 模块
    /// </summary>
    public static class ModuleId
    {
        public const int MULTIPLAY = 2;// 预制体
        public const int CUSTOM = 4;// 图片
    }
}
