/*
 * A mall shelf built from one s_mall row. The constructor copies the id and category by cast and
 * gathers the row's good1 to good8 slots into the Sells array of SellItem ids. Category lists the
 * shelf kinds, with Unknown as 0.
 */
using Cafe.DB;
using System.Collections.Generic;
namespace Cafe.Model
{
    public partial class MallShelf
    {
        public enum Category
        {
            Unknown,
            Prop,
            Money,
            Suitcase,
            BagUpgrade
        }
        public MallShelf.ID Id
        {
            get;
            set;
        }
        public MallShelf.Category Cate
        {
            get;
            set;
        }
        public SellItem.ID[] Sells
        {
            get;
            set;
        }
        /// <summary>
        /// The casts do no range check, so a cate value outside Category is kept as its raw number.
        /// Zero good slots are dropped and the rest keep their order: goods 7, 0, 9, 0 and so on
        /// give Sells [7, 9], and all zeros give an empty array.
        /// </summary>
        public MallShelf(s_mall data)
        {
            this.Id = (MallShelf.ID)data.id;
            this.Cate = (MallShelf.Category)data.cate;
            List<uint> list = new List<uint>();
            if (data.good1 != 0u)
            {
                list.Add(data.good1);
            }
            if (data.good2 != 0u)
            {
                list.Add(data.good2);
            }
            if (data.good3 != 0u)
            {
                list.Add(data.good3);
            }
            if (data.good4 != 0u)
            {
                list.Add(data.good4);
            }
            if (data.good5 != 0u)
            {
                list.Add(data.good5);
            }
            if (data.good6 != 0u)
            {
                list.Add(data.good6);
            }
            if (data.good7 != 0u)
            {
                list.Add(data.good7);
            }
            if (data.good8 != 0u)
            {
                list.Add(data.good8);
            }
            this.Sells = new SellItem.ID[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                this.Sells[i] = (SellItem.ID)list[i];
            }
        }
    }
}
