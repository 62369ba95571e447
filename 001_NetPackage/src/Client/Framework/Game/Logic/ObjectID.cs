namespace Cafe.Core
{
    public partial class Object
    {
        //对象ID
        public enum ObjectID : int
        {
        }
    }
}
