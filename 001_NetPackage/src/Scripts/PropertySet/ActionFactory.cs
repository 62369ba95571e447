/*
 * Declares an ActionManager singleton with a generic RegisterAction method, and a Main class whose
 * private constructor allows no outside instances.
 */
using System.CodeDom;
using System.CodeDom.Compiler;

namespace Cafe.Story
{
    public class ActionManager : Cafe.Core.SafeSingleton<ActionManager>
    {

        public void RegisterAction<T>()
        {

        }

    }

    public class Main
    {
        private Main()
        {
        }
    }

}
