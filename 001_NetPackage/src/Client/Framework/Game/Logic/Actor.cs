/*
 * Defines the actor kind of managed object: it keeps Object's registration and lifecycle, stores
 * its name in the property set, and leaves the sight hooks empty.
 */
using System;

using Cafe.Core;

namespace Cafe.Core
{
    public class Actor : Object
    {
        public static Actor CreateActor(string actorType, string name)
        {
            return ActorFactory.CreateActor(actorType, name);
        }

        public Actor()
            :base()
        {
            // The base constructor has already registered this object under Unnamed(n), and the
            // name table keeps that entry.
            SetProperty("Name", "UnnamedActor");
        }

        public Actor(string name)
            :base(name)
        {
            SetProperty("Name", name);
        }

        public bool Remote
        {
            get
            {
                return GetProperty("Remote").ToInt() == 1;

            }
        }

        public virtual void EnterSight()
        {
        }

        public virtual void LeaveSight()
        {
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }
    }
}
