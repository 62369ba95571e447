/*
 * Static factory behind Action.CreateAction, building an action from a type and a name.
 */
using System;

using Cafe.Core;

namespace Cafe.Core
{
    public class ActionFactory
    {
        public static Action CreateAction(string actionType, string actionName)
        {
            return null;
        }
    }
}
