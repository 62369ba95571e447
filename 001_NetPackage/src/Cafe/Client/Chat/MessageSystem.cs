/*
 * Keeps the client's chat messages and maps each message category to the channels it appears in.
 * Initialize loads the categories from w_msg_category and then registers network handlers.
 * Incoming S2C_MESSAGE packets and local AddMessage calls both store messages under the running
 * counter id and then advance it; the packet path also raises an EventMessage. GetChannelMessages
 * filters stored messages by checking each one's category channel list. Send only builds and sends
 * a C2S_MESSAGE packet and stores nothing locally.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.GameEvents;

namespace Cafe
{
public class MessageSystem : GameSystem.Singleton<MessageSystem>
{
  /// <summary>
  /// Next message id, starting at 1 and shared by AddMessage and the S2C_MESSAGE handler; it
  /// increments once per stored message.
  /// </summary>
  private uint idcount = 1;
  private readonly Dictionary<MessageID,          Model.Message>         _msgs     = new Dictionary<MessageID, Model.Message>();
  private readonly Dictionary<MessageCategoryID,  MessageCategory>       _msgCates = new Dictionary<MessageCategoryID, MessageCategory>();

  public override void Initialize()
  {
    base.Initialize();

    LoadTable();

    Net.Listen(this, ID.S2C_MESSAGE,     S2C_MESSAGE);
    Net.Listen(this, ID.S2C_MESSAGE_NTF, S2C_MESSAGE_NTF);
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

  public Model.Message GetMessage(MessageID id)
  {
    return _msgs.ContainsKey(id) ? _msgs[id] : null;
  }

  public Model.Message[] GetMessages()
  {
    return _msgs.Values.ToArray();
  }

  /// <summary>
  /// 获取指定频道消息列表
  /// </summary>
  public Model.Message[] GetChannelMessages(Model.MessageChannelID channelId)
  {
    List<Model.Message> messages = new List<Model.Message>();
    foreach (var message in _msgs.Values)
    {
      // Every stored message's category must exist in _msgCates, since the indexer throws
      // KeyNotFoundException for an unknown category id.
      var category = _msgCates[message.Category];
      foreach (var channel in category.Channels)
      {
        if (channel == channelId)
        {
          messages.Add(message);
          // Stop at the first matching channel so each message is added at most once.
          break;
        }
      }
    }
    return messages.ToArray();
  }

  public void LoadTable()
  {
    // Clearing _msgs also drops all stored messages, while idcount keeps counting from its current
    // value.
    _msgs.Clear();
    _msgCates.Clear();

    foreach (var conf in QueryHelper<w_msg_category>.QueryAll())
    {
      MessageCategory cate = new MessageCategory();
      cate.Id = (MessageCategoryID)conf.id;
      // Any column greater than zero enables that channel; for example, a row with notify=1, tip=2
      // and all other columns 0 yields Channels [Notify, Tip] in this order.
      if (conf.notify>0)    cate.Channels.Add(MessageChannelID.Notify);
      if (conf.events>0)    cate.Channels.Add(MessageChannelID.Events);
      if (conf.billboard>0) cate.Channels.Add(MessageChannelID.Billboard);
      if (conf.tip>0)       cate.Channels.Add(MessageChannelID.Tip);
      if (conf.popup>0)     cate.Channels.Add(MessageChannelID.Popup);
      if (conf.bubble>0)    cate.Channels.Add(MessageChannelID.Bubble);
      if (conf.portrait>0)  cate.Channels.Add(MessageChannelID.Portrait);
      if (conf.speaker>0)   cate.Channels.Add(MessageChannelID.Speaker);
      if (conf.world>0)     cate.Channels.Add(MessageChannelID.World);
      if (conf.scene>0)     cate.Channels.Add(MessageChannelID.Scene);
      if (conf.near > 0)    cate.Channels.Add(MessageChannelID.Near);
      if (conf.team>0)      cate.Channels.Add(MessageChannelID.Team);
      if (conf.guild>0)     cate.Channels.Add(MessageChannelID.Guild);
      if (conf.system>0)    cate.Channels.Add(MessageChannelID.System);
      if (conf.personal > 0) cate.Channels.Add(MessageChannelID.Personal);
      _msgCates[cate.Id] = cate;
    }
  }

  public MessageCategory GetMessageCategory(MessageCategoryID categoryId)
  {
    return _msgCates.ContainsKey(categoryId) ? _msgCates[categoryId] : null;
  }

  public void Send(MessageCategoryID cateId, string content)
  {
    C2S_MESSAGE packet = new C2S_MESSAGE((uint)cateId, content);
    Net.Send(packet);
  }

  public void AddMessage(MessageCategoryID category, string senderName, string content)
  {
    Model.Message msg = new Model.Message
    {
      Id = (MessageID)idcount,
      Category = category,
      Content = content,
      SenderName = senderName,
    };
    _msgs[msg.Id] = msg;
    idcount++;
  }

  //------------------------------------
  // S2C_MESSAGE
  //------------------------------------
  private void S2C_MESSAGE(GameEvent e)
  {
    var ack = e as S2C_MESSAGE;
    if (ack != null)
    {
      var msg = new Model.Message
      {
        Id = (MessageID)idcount,
        Category = (MessageCategoryID)ack.typeId,
        Content = ack.content,
        Sender = (RoleID)ack.sender,
        SenderName = ack.sendName,
      };
      _msgs[msg.Id] = msg;
			// The event carries the id that was just assigned, and idcount advances only
			// afterwards so that the event and the stored message share the same id.
			GameEvent.Notify(new EventMessage(ack.typeId, ack.content, idcount));
      idcount++;
    }
  }

  //------------------------------------
  // 服务器广播消息(封禁类消息)
  //------------------------------------
  private void S2C_MESSAGE_NTF(GameEvent e)
  {
    var ack = e as S2C_MESSAGE_NTF;
    if (ack != null)
    {
    }
  }
}

} // namespace Cafe
