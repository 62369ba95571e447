/*
 * Holds one guide step: NextId holds the id of another step, and the UI, anchor, operation,
 * action, target and dialog fields describe the step, with Force, Mask and Skip as flags. The
 * array fields stay null until assigned.
 */
using System;

namespace Cafe.Model
{
    public partial class WGuide
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }
        public int NextId { get; set; }
        public int Ui { get; set; }
        public bool Force { get; set; }
        public bool Mask { get; set; }
        public int[] Anchor { get; set; }
        public int Operation { get; set; }
        public int Action { get; set; }
        public int[] Target2 { get; set; }
        public bool Skip { get; set; }
        public int Cate { get; set; }
        public int[] Dialogs { get; set; }
        public int[] Target1 { get; set; }
    }
}
