/*
 * Holds a set of entity factories, at most one per concrete factory type, and turns a GameUnit
 * into an entity by asking each factory in turn. Factories are registered by type (InjectFactory
 * constructs one) or by instance (AddFactory), and removed by type name. SpawnEntity takes the
 * first non-null entity a factory returns and links it back to the unit.
 */
using System.Collections.Generic;

using Cafe.Core;

namespace Cafe {
    public class GameEntityFactory : SafeSingleton<GameEntityFactory> {
        /// <summary>
        /// Keyed by the factory's full type name from Type.ToString, so two instances of the same
        /// class cannot both be registered.
        /// </summary>
        private Dictionary<string, IGameEntityFactory> _factories = new Dictionary<string, IGameEntityFactory>();

        public bool InjectFactory<T>() where T : IGameEntityFactory, new() {
            string factory_name = typeof(T).ToString();
            // A type already present is left in place and false is returned, without constructing
            // a new T.
            if (!this._factories.ContainsKey(factory_name)) {
                this._factories.Add(factory_name, new T());
                Log.Debug("GameUnit.EntityFactory injected ({0})", factory_name);
                return true;
            }
            return false;
        }

        public bool RejectFactory<T>() where T : IGameEntityFactory {
            string factory_name = typeof(T).ToString();
            if (this._factories.ContainsKey(factory_name)) {
                this._factories.Remove(factory_name);
                Log.Debug("GameUnit.EntityFactory rejected ({0})", factory_name);
                return true;
            }
            return false;
        }

        public bool AddFactory(IGameEntityFactory factory) {
            if (factory != null) {
                string factory_name = factory.GetType().ToString();
                if (!this._factories.ContainsKey(factory_name)) {
                    this._factories.Add(factory_name,factory);
                    Log.Debug("GameUnit.EntityFactory added ({0})", factory_name);
                    return true;
                }
            }
            return false;
        }

        public bool RemoveFactory(IGameEntityFactory factory) {
            if (factory != null) {
                string factory_name = factory.GetType().ToString();
                // Matching is by type name only, so passing a different instance of the same class
                // still removes the registered one.
                if (this._factories.ContainsKey(factory_name)) {
                    this._factories.Remove(factory_name);
                    Log.Debug("GameUnit.EntityFactory removed ({0})", factory_name);
                    return true;
                }
            }
            return false;
        }

        public IGameEntity SpawnEntity(GameUnit unit) {
            IGameEntity ent = null;
            if (unit != null) {
                // When several factories accept the unit, the one that wins depends on Dictionary
                // enumeration order; a null unit or no accepting factory yields null.
                foreach (KeyValuePair<string, IGameEntityFactory> pair in this._factories) {
                    IGameEntityFactory entity_factory = pair.Value;
                    if (entity_factory != null) {
                        ent = entity_factory.SpawnEntity(unit);
                        if (ent != null) {
                            ent.gameUnit = unit;
                            break;
                        }
                    }
                }
            }
            return ent;
        }
    }
}
