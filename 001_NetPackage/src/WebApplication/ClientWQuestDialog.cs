/*
 * Holds one quest dialog line: a category, the NPC prototype it refers to, an image, a layout side
 * and the text content. The nested enums give Cate and Layout their values, with None = 0 as the
 * value of an unset field.
 */
namespace Cafe.Model
{
    public partial class WQuestDialog
    {
        public enum WQuestDialogCategoryID
        {
            None = 0,
            OutsideLevel = 1,       // 关卡外
            InsideLevel = 2,        // 关卡内
        }

        public enum WQuestDialogLayoutID
        {
            None = 0,
            Left = 1,               // 对话框在左侧
            Right = 2,              // 对话框在右侧
        }

        public ID Id { get; set; }
        public string Tag { get; set; }
        public WQuestDialogCategoryID Cate { get; set; }
        public NpcPrototype.ID Npc { get; set; }
        public string Image { get; set; }
        public WQuestDialogLayoutID Layout { get; set; }
        public string Content { get; set; }
    }
}
