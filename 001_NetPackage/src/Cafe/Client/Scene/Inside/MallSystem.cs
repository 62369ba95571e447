/*
 * Holds mall catalogue data loaded from the s_goods and s_mall tables: sellable goods keyed by id,
 * and shelves that list goods ids. GetShelfItems turns a shelf's id list into SellItem objects
 * through GetSellItem. Buy only sends a C2S_MALL_BUY request and changes no local state.
 */
using System.Collections.Generic;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
public class MallSystem : GameSystem.Singleton<MallSystem>
{
  private Dictionary<SellItem.ID, SellItem>  _sells  =  new Dictionary<SellItem.ID, SellItem>();
  private Dictionary<MallShelf.ID, MallShelf> _shelfs = new Dictionary<MallShelf.ID, MallShelf>();

  public MallSystem()
  {
  }

  public override void Initialize()
  {
    base.Initialize();

    ConfLoad();

    Net.Listen(this, ID.S2C_MALL_BUY, S2C_MALL_BUY);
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

  /// <summary>
  /// Both maps are cleared before reading, so a reload replaces the catalogue instead of merging
  /// into it.
  /// </summary>
  private void ConfLoad()
  {
    _sells.Clear();
    _shelfs.Clear();

    foreach (var conf in QueryHelper<s_goods>.QueryAll())
    {
      SellItem info = new SellItem();
      info.Id      = (SellItem.ID)conf.id;
      info.Name    = conf.name;
      info.Quality = conf.quality;
      info.Icon    = conf.icon;
      info.Item    = conf.item;
      info.Count   = conf.count;
      info.Price   = conf.price;

      _sells[info.Id] = info;
    }

    foreach (var conf in QueryHelper<s_mall>.QueryAll())
    {
      MallShelf info = new MallShelf(conf);
      _shelfs[info.Id] = info;
    }
  }

  public SellItem GetSellItem(SellItem.ID id)
  {
    return _sells.ContainsKey(id) ? _sells[id] : null;
  }

  public MallShelf GetShelf(MallShelf.ID id)
  {
    return _shelfs.ContainsKey(id) ? _shelfs[id] : null;
  }

  /// <summary>
  /// Returns null for an unknown shelf. A known shelf yields an array with the same length and
  /// order as its Sells, with null in any slot whose goods id is missing from _sells; for example,
  /// Sells [3,7] where only 3 exists gives [item3, null].
  /// </summary>
  public SellItem[] GetShelfItems(MallShelf.ID id)
  {
    if (_shelfs.ContainsKey(id))
    {
      MallShelf shelf = _shelfs[id];
      SellItem[] sells = new SellItem[shelf.Sells.Length];
      for (int i = 0; i < sells.Length; i++)
      {
        sells[i] = GetSellItem(shelf.Sells[i]);
      }
      return sells;
    }
    else
      return null;
  }

  //----------------------------------------
  // 购买
  //----------------------------------------
  public static void Buy(SellItem.ID id, uint cnt)
  {
    C2S_MALL_BUY packet = new C2S_MALL_BUY((uint)id, cnt);
    Net.Send(packet);
  }
  private void S2C_MALL_BUY(GameEvent e)
  {
    var ack = e as S2C_MALL_BUY;
    if (ack != null)
    {
    }
  }
}

} // namespace Cafe
