namespace Cafe.Model
{
    /// <summary>
    /// Description text for SkillId over the span from StartLevel to EndLevel.
    /// </summary>
    public class SkillDesc
    {
        public uint Id
        {
            get;
            set;
        }
        public uint SkillId
        {
            get;
            set;
        }
        public uint StartLevel
        {
            get;
            set;
        }
        public uint EndLevel
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
    }
}
