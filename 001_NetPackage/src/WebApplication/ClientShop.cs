/*
 * Models shop stock. A merchandise prototype holds catalogue data such as the item, stock cap and
 * price, and a merchandise entry points to a prototype and keeps its remaining stock. Shop keeps
 * its entries in a private dictionary keyed by position, filled by PatchMerchandise and emptied by
 * ClearMerchandises, alongside its refresh time and refresh count.
 */
using System;
using System.Collections.Generic;

namespace Cafe.Model
{
    /// <summary>
    /// 商品原型
    /// </summary>
    public partial class ShopMerchandisePrototype
    {
        public ID Id { get; set; }              // 商品ID 
        public int Category { get; set; }       // 类别 
        public string Name { get; set; }        // 名称 
        public string Desc { get; set; }        // 描述 
        public int ItemProtoId { get; set; }    // 物品ID 
        public int ItemCount { get; set; }      // 物品数量 
        public int MaxStock { get; set; }       // 最大库存 
        public int PriceType { get; set; }      // 价格类型 
        public int PriceValue { get; set; }     // 价格数量 
    }

    public partial class ShopMerchandise
    {
        public ID Id { get; set; }              // 商品ID
        public ShopMerchandisePrototype.ID ProtoId { get; set; }    // 商品原型ID
        public int Stock { get; set; }          // 剩余库存
    }

    public partial class Shop
    {
        public Shop()
        {
            _merchandises = new Dictionary<int, ShopMerchandise>();
            // Starts at DateTime.MinValue until a refresh time is assigned.
            NextRefreshTime = default(DateTime);
        }

        public void ClearMerchandises()
        {
            _merchandises.Clear();
        }

        public void PatchMerchandise(int position, ShopMerchandise value)
        {
            // Entries whose ProtoId is not above 0 are dropped, so they leave any earlier entry at
            // that position in place.
            if (value.ProtoId > 0)
                _merchandises[position] = value;
        }

        public ShopMerchandise GetMerchandise(int position)
        {
            // Returns null for an empty position.
            return _merchandises.ContainsKey(position) ? _merchandises[position] : null;
        }

        public int GetMerchandiseNum()
        {
            // Counts filled positions, not stock; positions may have gaps, e.g. entries at 0 and 5
            // give 2.
            return _merchandises.Values.Count;
        }

        private Dictionary<int, ShopMerchandise> _merchandises { get; set; }
        public ID Id { get; set; }       // 商店ID
        public int Category { get; set; }// 类别 
        public string Name { get; set; } // 名称 
        public string Desc { get; set; } // 描述 
        public DateTime NextRefreshTime { get; set; } // 下次刷新时间
        public int RefreshCount { get; set; }         // 刷新次数
    }
}
