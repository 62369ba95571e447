/*
 * Builds a dictionary of hero records from the w_hero table when the system initializes and
 * answers lookups by hero id. LoadTable copies each row's fields into a new Hero keyed by the row
 * id cast to HeroID. Uninitialize calls Net.Unlisten with this system before the base teardown.
 */
using Cafe.DB;
using Cafe.Model;
using System.Collections.Generic;
using System.Linq;

namespace Cafe
{
    public class HeroSystem : GameSystem.Singleton<HeroSystem>
    {
        private Dictionary<HeroID, Hero> _heroes = new Dictionary<HeroID, Hero>();

        public HeroSystem()
        {

        }
        public override void Initialize()
        {
            base.Initialize();
            LoadTable();
        }
        public override void Uninitialize()
        {
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);

        }

        public Hero[] GetHeroInfos()
        {
            return _heroes.Values.ToArray();
        }

        public Hero GetHeroInfo(HeroID id)
        {
            // Reads the shared Current instance's dictionary, not this instance's, and returns
            // null when Current is missing or the id is absent.
            if (Current != null && Current._heroes.ContainsKey(id))
            {
                return Current._heroes[id];
            }

            return null;
        }

        public void LoadTable()
        {
            // Clearing first lets LoadTable be called again to reload without keeping rows from
            // the previous load.
            _heroes.Clear();
            foreach (w_hero item in QueryHelper<w_hero>.QueryAll())
            {
                Hero info = new Hero();
                info.Id = (HeroID)item.id;
                info.Tag = item.tag;
                info.Name = item.name;
                info.Keyname = item.keyname;
                info.Skin = item.skin;
                info.Skill = item.skill;
                info.Desc = item.desc;

                // Assigning through the indexer means a duplicate id keeps the last row rather
                // than throwing.
                _heroes[info.Id] = info;
            }
        }
        private void S2C_ROLE_SEARCH(GameEvent e)
        {

        }
    }
}
