/*
 * Loads every guide row from the database table into a dictionary keyed by guide ID when
 * initialized, turning flag columns into booleans and semicolon-separated columns into integer
 * lists. Callers can then look up one guide, or collect a run of guides starting from an ID.
 */
using System;
using System.Collections.Generic;

namespace Cafe
{
    public class GuideSystem : GameSystem.Singleton<GuideSystem>
    {
        /// <summary>
        /// Filled only by loadTable, and a repeated id overwrites the earlier entry.
        /// </summary>
        private Dictionary<Model.WGuide.ID, Model.WGuide> _guides = new Dictionary<Model.WGuide.ID, Model.WGuide>();

        public GuideSystem()
        {
        }

        #region implements

        public override void Initialize()
        {
            base.Initialize();

            loadTable();
        }

        public override void Uninitialize()
        {
            Net.Unlisten(this);

            base.Uninitialize();
        }

        #endregion

        public Model.WGuide GetGuideData(Model.WGuide.ID id)
        {
            // An unknown ID gives null rather than an exception.
            return _guides.ContainsKey(id) ? _guides[id] : null;
        }

        public List<Model.WGuide> GetCurGuides(Model.WGuide.ID id)
        {
            List<Model.WGuide> guides = new List<Model.WGuide>();
            // Walks the dictionary in its enumeration order, not sorted by ID. It adds every guide
            // whose ID is at least id, and stops after adding the first one whose NextId is zero
            // or less.
            foreach(var pair in _guides)
            {
                if (pair.Key >= id)
                {
                    if (pair.Value.NextId > 0)
                    {
                        guides.Add(pair.Value);
                    }
                    else
                    {
                        guides.Add(pair.Value);
                        break;
                    }
                }
            }

            // Empty when no stored ID reaches id.
            return guides;
        }

        private void loadTable()
        {
            var guides = DB.QueryHelper<DB.w_guide>.QueryAll();
            foreach(DB.w_guide g in guides)
            {
                Model.WGuide m = new Model.WGuide();
                m.Id = (Model.WGuide.ID)g.id;
                m.Name = g.name;
                m.NextId = g.next_id;
                m.Ui = g.ui;
                m.Cate = g.cate;
                m.Dialogs = Utility.SplitText<int>(g.dialogs, ';');
                m.Target1 = Utility.SplitText<int>(g.target_1, ';');
                m.Target2 = Utility.SplitText<int>(g.target_2, ';');
                m.Operation = g.operation;
                m.Action = g.action;
                // Any positive value counts as true, and zero or a negative value gives false.
                m.Force = g.force > 0;
                m.Mask = g.mask > 0;
                m.Skip = g.skip > 0;
                m.Anchor = Utility.SplitText<int>(g.anchor, ';');
                _guides[m.Id] = m;
            }
        }
    }
}
