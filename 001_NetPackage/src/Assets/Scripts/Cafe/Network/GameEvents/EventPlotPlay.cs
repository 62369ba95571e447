/*
 * Event under EventID.PlotPlay that carries one plot id under "plot_id". The public setter writes
 * the same key, so the id can be changed after construction.
 */
using Cafe.Core;
using Cafe.Utils;

namespace Cafe.GameEvents
{
    public class EventPlotPlay: GameEvent
    {
        public uint plot_id
        {
            get
            {
                return GetProperty("plot_id").ToUInt();
            }
            set
            {
                SetProperty("plot_id", value);
            }
        }

        public EventPlotPlay(uint plot_id):
            base(EventID.PlotPlay)
        {
            this.plot_id = plot_id;
        }
    }
}
