/*
 * Keeps loading-message rows from the database, keyed by id, and picks one at random, weighted by
 * rate, among the rows that match a category and level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{

public class MessageLoadingSystem : GameSystem.Singleton<MessageLoadingSystem>
{
  private readonly Dictionary<WMsgLoading.ID, WMsgLoading> _msgs = new Dictionary<WMsgLoading.ID, WMsgLoading>();

  public override void Initialize()
  {
    base.Initialize();

    LoadTable();
  }

  public override void Uninitialize()
  {
    base.Uninitialize();
  }

  public override void Update(float delta)
  {
    base.Update(delta);
  }

  public WMsgLoading GetWMsgLoading(WMsgLoading.ID id)
  {
    // Unknown ids give null.
    return _msgs.ContainsKey(id) ? _msgs[id] : null;
  }

  public string GetLoadingMessage(int cate, uint level)
  {
    var msgs = _msgs.Values.Where(m => m.Cate == cate && level >= m.LevelMin && level <= m.LevelMax).ToArray();
    int total = 0;
    foreach (var msg in msgs)
      total += msg.Rate;
    // Picks go in steps of 100: rates 150 and 250 give a total of 4 and a rate of 0, 100, 200 or
    // 300, so the first message wins on 0 and 100 and the second on 200 and 300.
    total /= 100;

    Random random = new Random();
    int rate = random.Next(0, total) * 100;
    int sum = 0;
    foreach (var msg in msgs)
    {
      if (rate >= sum && rate < sum + msg.Rate)
      {
        return msg.Desc;
      }
      sum += msg.Rate;
    }
    // Reached when no row matches.
    return "";
  }

  public void LoadTable()
  {
    // Clearing lets LoadTable reload; a repeated id keeps the last row read.
    _msgs.Clear();

    foreach (var conf in QueryHelper<w_msg_loading>.QueryAll())
    {
      WMsgLoading msg = new WMsgLoading();
      msg.Id       = (WMsgLoading.ID)conf.id;
      msg.Name     = conf.name;
      msg.Cate     = conf.cate;
      msg.LevelMin = conf.level_min;
      msg.LevelMax = conf.level_max;
      msg.Rate     = conf.rate;
      msg.Desc     = conf.desc;
      msg.Floating = conf.floating;
      msg.Rolling  = conf.rolling;
      msg.Pop      = conf.pop;
      _msgs[msg.Id] = msg;
    }
  }
}

} // namespace Cafe
