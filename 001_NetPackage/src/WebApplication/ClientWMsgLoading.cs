/*
 * Loading message row with a name, a category, a LevelMin to LevelMax range, a Rate, a description
 * and three integer display settings: Floating, Rolling and Pop.
 */
namespace Cafe.Model
{
    public partial class WMsgLoading
    {
        public ID Id { get; set; }
        public string Name { get; set; }
        public int Cate { get; set; }
        public int LevelMin { get; set; }
        public int LevelMax { get; set; }
        public int Rate { get; set; }
        public string Desc { get; set; }
        public int Floating { get; set; }
        public int Rolling { get; set; }
        public int Pop { get; set; }
    }
}
