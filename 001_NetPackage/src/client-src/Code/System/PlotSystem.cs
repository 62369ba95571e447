/*
 * Loads the `w_plot` table into a dictionary keyed by `WPlot.ID` during `Initialize`, then
 * subscribes to `plot_play_ntf`. Each notification is re-raised as an `EventPlotPlay` carrying the
 * plot id. The handler only forwards the id, so listeners call `GetPlot` themselves to get the
 * duration, resource and description.
 */
using System.Collections.Generic;
using Cafe.Core;
using Cafe.Data;
using Cafe.Model;
using Cafe.Model.Inventory;
using Cafe.NetPacket;
using Cafe.DB;
using Cafe.GameEvents;

namespace Cafe
{
    public class PlotSystem : GameSystem.Singleton<PlotSystem>
    {
        private readonly Dictionary<WPlot.ID, WPlot> _plots = new Dictionary<WPlot.ID, WPlot>();


        public override void Initialize()
        {
            base.Initialize();

            LoadTable();

            Net.Listen(this,  ID.plot_play_ntf, plot_play_ntf);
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

        private void LoadTable()
        {
            _plots.Clear();
            foreach (w_plot config in QueryHelper<w_plot>.QueryAll())
            {
                WPlot c = new WPlot();
                c.Id = (WPlot.ID)config.id;
                c.DurationSec = config.duration_sec;
                c.ForceSec = config.force_sec;
                c.Res = config.res;
                c.Desc = config.desc;
                // Indexer assignment lets a duplicate id overwrite the earlier row instead of
                // throwing.
                _plots[c.Id] = c;
            }
        }

        public WPlot GetPlot(WPlot.ID id)
        {
            // Returns null rather than throwing for an id that has no table row.
            return _plots.ContainsKey(id) ? _plots[id] : null;
        }
        
        private void plot_play_ntf(GameEvent e)
        {
            plot_play_ntf s2c = e as plot_play_ntf;
            if(s2c != null)
            {
                GameEvent.Notify(new EventPlotPlay(s2c.plot_id));
            }
        }
    }
}
