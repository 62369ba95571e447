/*
 * Static entry points for actors: registering a factory with AddFactory, and building an actor
 * from a type and a name.
 */
using Cafe.Core;

namespace Cafe.Core
{
    public class ActorFactory
    {
        public static bool AddFactory(ActorFactory factory)
        {
            return true;
        }

        public static Actor CreateActor(string actorType, string name)
        {
            return null;
        }
    }
}
