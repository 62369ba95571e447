/*
 * Loads message-tip definitions from the w_msg_tip table into a dictionary keyed by tip id during
 * Initialize and serves lookups that return null for unknown ids.
 */
using System.Collections.Generic;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
public class MessageTipSystem : GameSystem.Singleton<MessageTipSystem>
{
  private readonly Dictionary<MessageTip.ID, MessageTip> _tips = new Dictionary<MessageTip.ID, MessageTip>();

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

  public MessageTip GetMessageTip(MessageTip.ID id)
  {
    return _tips.ContainsKey(id) ? _tips[id] : null;
  }

  public void LoadTable()
  {
    // The dictionary is not cleared first, so calling LoadTable again overwrites rows with
    // matching ids and keeps every other entry.
    foreach (var conf in QueryHelper<w_msg_tip>.QueryAll())
    {
      MessageTip tip = new MessageTip
      {
        Id       = (MessageTip.ID)conf.id,
        Name     = conf.name,
        Tag      = conf.tag,
        Desc     = conf.desc,
        Floating = conf.floating,
        Pop      = conf.pop,
        Rolling  = conf.rolling,
      };
      _tips[tip.Id] = tip;
    }
  }
}

} // namespace Cafe
