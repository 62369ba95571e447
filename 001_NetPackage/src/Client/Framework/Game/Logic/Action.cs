/*
 * Holds an actor reference and forwards the creation of an action, by type and name, to
 * ActionFactory's static CreateAction.
 */
using System;

using Newtonsoft.Json;

namespace Cafe.Core
{
    public class Action
    {
        private Actor _actor;

        public static Action CreateAction(string actionType, string actionName)
        {
            return ActionFactory.CreateAction(actionType, actionName);
        }

        public Actor GetActor()
        {
            return _actor;
        }
    }
}
