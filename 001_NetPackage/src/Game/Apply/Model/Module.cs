/*
 * Declares AvatarScheme, which only nests an ID enum, and the Module data class. Module holds an
 * id, Tag, Name, an int Category and three string parameters, with no logic.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class AvatarScheme
    {
        public enum ID
        {
            Default,
            FashionHead,
            FashionBody,
            /// <summary>
            /// Under default numbering Max is 3, one past FashionBody.
            /// </summary>
            Max
        }
    }
    public partial class Module
    {
        public Module.ID Id
        {
            get;
            set;
        }
        public string Tag
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public int Category
        {
            get;
            set;
        }
        public string Param1
        {
            get;
            set;
        }
        public string Param2
        {
            get;
            set;
        }
        public string Param3
        {
            get;
            set;
        }
    }
}
