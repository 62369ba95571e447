/*
 * Reports whether the inventory holds at least cost of the item, and an exact match counts as
 * enough.
 */
namespace WelvaBex.Managers.Consume
{
    /// <summary>
    /// 消耗检查
    /// </summary>
    public class ConsumeMgr
    {
        /// <summary>
        /// 背包里的道具够不够消耗
        /// </summary>
        public bool CheckCost(int itemId, int cost)
        {
            return Cafe.InventorySystem.GetItemCount(itemId) >= cost;
        }
    }
}
