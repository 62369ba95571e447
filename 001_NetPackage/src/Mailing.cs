/*
 * Keeps a client-side cache of mailbox entries and updates it from server packets. Initialize
 * registers one handler per packet ID. Each handler casts the event to its packet type and does
 * nothing if the cast fails. The list handlers create or refresh headers in the mail dictionary,
 * and the detail handler fills in body and attachments for mails already cached. The delete and
 * attachment handlers remove or empty entries. The dictionary and the display-order list are kept
 * separately, and only the newer list packet and the delete handlers touch the order list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PacketSharp;
using nona3D;

using Cafe.Model;
using Cafe.Model.Inventory;
using Cafe.GameEvents;
using Cafe.NetPacket;

namespace Cafe
{
    /// <summary>
    /// 处理所有与邮箱业务逻辑
    /// </summary>
    public class MailSystem : GameSystem.Singleton<MailSystem>
    {
        /// <summary>
        /// 所有邮件基本信息
        /// </summary>
        Dictionary<Mail.ID, Mail> _infos = new Dictionary<Mail.ID, Mail> ();

        /// <summary>
        /// 邮件显示顺序
        /// </summary>
        List<Mail.ID> _sequences = new List <Mail.ID> ();

        /// <summary>
        /// 初始化邮件系统
        /// </summary>
        public override void Initialize ()
        {
            base.Initialize ();

            // Both collections are emptied before the handlers are registered, so a repeated
            // Initialize starts from an empty mailbox rather than merging with old data.
            _sequences.Clear ();
            _infos.Clear ();
            Net.Listen (this, ID.S2C_MAIL_LIST, S2C_MAIL_LIST);
            Net.Listen (this, ID.S2C_MAIL_DELETE, S2C_MAIL_DELETE);
            Net.Listen (this, ID.S2C_ATTACH, S2C_ATTACH);

            //新协议
            Net.Listen(this, ID.S2C_MAIL_QUICK_DELETE, S2C_MAIL_QUICK_DELETE);
            Net.Listen(this, ID.S2C_ATTACH_QUICK, S2C_ATTACH_QUICK);
            Net.Listen(this, ID.S2C_MAIL_COUNT, S2C_MAIL_COUNT);
            Net.Listen(this, ID.S2C_MAIL_DETAIL, S2C_MAIL_DETAIL);
            Net.Listen(this, ID.S2C_MAIL_LIST_1, S2C_MAIL_LIST_1);
        }

        /// <summary>
        /// 反初始化邮件系统
        /// </summary>
        public override void Uninitialize ()
        {
            // Removing every handler for this system first stops packets from reaching it while
            // the base class tears down.
            Net.Unlisten (this);
            base.Uninitialize ();
        }

        public override void Update (float delta)
        {
            base.Update (delta);
        }

        /// <summary>
        /// Set only by the count packet and never derived from the cached dictionary, so it can
        /// differ from the number of mails held locally.
        /// </summary>
        public uint MailCount { get; set; }

        /// <summary>
        /// 设置邮件详细信息
        /// </summary>
        public void PatchInfo(Mail info)
        {
            // Replaces any cached object with the same ID and leaves the display order untouched,
            // so a new ID stays invisible to GetMailsInfo until an order packet lists it.
            _infos [info.Id] = info;
        }

        /// <summary>
        /// 移除信息
        /// </summary>
        public void RemoveInfo(Mail.ID id)
        {
            // Only the dictionary entry goes; the ID may stay in the order list, and GetMailsInfo
            // then skips it.
            _infos.Remove (id);
        }

        public void RemoveAllInfo()
        {
            _infos.Clear();
        }

        /// <summary>
        /// 获取所有的邮件信息
        /// </summary>
        public List<Mail> GetMails()
        {
            // Values come in dictionary order, not display order; use GetMailsInfo for the ordered
            // view.
            return _infos.Values.ToList ();
        }

        /// <summary>
        /// 获取邮件ID顺序列表
        /// </summary>
        public Mail.ID[] GetMailList()
        {
            return _sequences.ToArray ();
        }

        /// <summary>
        /// One buffer is reused by every GetMailsInfo call, so a list returned earlier is cleared
        /// and refilled by the next call.
        /// </summary>
        List<Mail> mails = new List<Mail>();

        public List<Mail> GetMailsInfo()
        {
            mails.Clear();

            // Walks the display order and drops any ID with no cached entry. With order [5, 7, 9]
            // and only 5 and 9 cached, the result is [mail 5, mail 9].
            for (int i = 0; i < _sequences.Count; i++)
            {
                Mail m = GetMailInfo(_sequences[i]);
                if (m != null)
                    mails.Add(m);
            }

            return mails;
        }

        /// <summary>
        /// 获取邮件信息
        /// </summary>
        public Mail GetMailInfo (Mail.ID id)
        {
            return _infos.ContainsKey (id) ? _infos [id] : null;
        }

        /// <summary>
        /// 清除邮件内容
        /// </summary>
        public void Clear ()
        {
            // Calls Clear on each cached mail but keeps every entry and the display order in
            // place.
            foreach (var kvp in _infos) {
                kvp.Value.Clear ();
            }
        }

        /// <summary>
        /// 邮箱列表处理（协议）
        /// </summary>
        private void S2C_MAIL_LIST (GameEvent e)
        {
            var pak = e as S2C_MAIL_LIST;
            if (pak != null) {
                for (int j = 0; j < pak.mail_item_arr.Length; j++) {
                    var info = pak.mail_item_arr[j];
                    // Creates a bare entry only for a new ID, so an existing mail keeps the
                    // content and attachments loaded earlier while its header fields are
                    // overwritten.
                    if (!_infos.ContainsKey((Mail.ID)info.mail_id))
                    {
                        _infos [(Mail.ID)info.mail_id] = new Mail {
                            Id = (Mail.ID)info.mail_id
                        };
                    }
                    Mail v = _infos [(Mail.ID)info.mail_id];
                    v.HasAttach = info.is_has_attach > 0;
                    v.SendTime = info.send_time.FromCTime ();
                    v.Title = info.title;
                    v.ExpireTime = info.validity_period.FromCTime ();
                }
            }
        }

        private void S2C_MAIL_DELETE(GameEvent e)
        {
            var pak = e as S2C_MAIL_DELETE;
            if (pak != null) {
                // The event is raised while the mail is still in both collections; only afterwards
                // is it removed from both.
                GameEvent.Notify (new EventMailDeleted(pak.mail_id));
                _infos.Remove ((Mail.ID)pak.mail_id);
                _sequences.Remove ((Mail.ID)pak.mail_id);
            }
        }

        private void S2C_ATTACH (GameEvent e)
        {
            var pak = e as S2C_ATTACH;
            if (pak != null) {
                var mail = GetMailInfo ((Mail.ID)pak.mail.mail_id);
                if (mail != null) {
                    mail.HasAttach = false;
                    mail.Items.Clear ();
                    mail.Currencys.Clear ();
                    mail.Gold = 0;
                }
                // Raised even when the mail is not cached, so listeners hear of every attachment
                // packet.
                GameEvent.Notify (EventID.MailAttachTaken);
            }
        }

        private List<uint> _toDelMails = new List<uint>();
        private bool _isLastDelMails = true;
        private void S2C_MAIL_QUICK_DELETE (GameEvent e)
        {
            var pak = e as S2C_MAIL_QUICK_DELETE;
            if(pak != null)
            {
                // A delete batch may span several packets. A new batch starts only after the
                // previous packet was flagged last, and the field starts true, so the first packet
                // always starts fresh.
                if (_isLastDelMails)
                    _toDelMails.Clear();

                _isLastDelMails = pak.is_last > 0;
                _toDelMails.AddRange(pak.mail_id);


                // The IDs are collected until the last packet. For example, a packet with IDs 1
                // and 2 and is_last 0, then one with 3 and is_last 1, raise one event for 1, 2, 3
                // and then remove all three. A final batch with no IDs raises nothing.
                if(pak.is_last > 0 && _toDelMails.Count > 0)
                {
                    GameEvent.Notify(new EventMailQuickDelete(_toDelMails.ToArray()));
                    foreach(var id in _toDelMails) {
                        _infos.Remove((Mail.ID)id);
                        _sequences.Remove((Mail.ID)id);
                    }
                }
            }
        }

        private void S2C_ATTACH_QUICK (GameEvent e)
        {
            var pak = e as S2C_ATTACH_QUICK;
            if (pak != null) {
                foreach (var info in pak.mail_attr)
                {
                    var mail = GetMailInfo((Mail.ID)info.mail_id);
                    if (mail != null)
                    {
                        mail.HasAttach = false;
                        mail.Items.Clear();
                        mail.Currencys.Clear();
                        mail.Gold = 0;
                    }
                }
                // Raised once per packet, after every listed mail that is cached has had its
                // rewards emptied.
                GameEvent.Notify(EventID.MailQuickAttach);
            }
        }

        private void S2C_MAIL_COUNT (GameEvent e)
        {
            var pak = e as S2C_MAIL_COUNT;
            if (pak != null)
            {
                MailCount = pak.mail_cnt;
            }
        }

        private void S2C_MAIL_DETAIL (GameEvent e)
        {
            var pak = e as S2C_MAIL_DETAIL;
            if (pak != null)
            {
                var mail = GetMailInfo((Mail.ID)pak.mail.mail_id);
                if (mail != null)
                {
                    mail.Content = pak.mail.content;
                    mail.Currencys.Clear();
                    // A zero currency or item ID marks an empty slot and is skipped. The quantity
                    // is read from the count array at the same index, so the ID and count arrays
                    // are paired by position.
                    for (int i = 0; i < pak.mail.currency_id_arr.Length; ++i) {
                        var id = pak.mail.currency_id_arr[i];
                        if (id != 0)
                        {
                            mail.Currencys.Add(new Award { Id = (Award.ID)id, Quantity = pak.mail.currency_cnt_arr[i] });
                        }
                    }
                    mail.Items.Clear();
                    for (int i = 0; i < pak.mail.attach_proto_id_arr.Length; ++i)
                    {
                        var id = pak.mail.attach_proto_id_arr[i];
                        if (id != 0)
                        {
                            mail.Items.Add(new Award { Id = (Award.ID)id, Quantity = pak.mail.attach_cnt_arr[i] });
                        }
                    }

                    // Only raised when the mail was already cached; details for an unknown ID are
                    // dropped with no event.
                    GameEvent.Notify(new EventMailDetail((int)mail.Id));
                }
            }

        }

        private void S2C_MAIL_LIST_1(GameEvent e)
        {
            var pak = e as S2C_MAIL_LIST_1;
            if (pak != null)
            {
                List<Mail.ID> ids = new List<Mail.ID>();
                for (int j = 0; j < pak.mail_item_arr.Length; j++)
                {
                    var info = pak.mail_item_arr[j];
                    // A zero ID marks an unused slot and is skipped, so it never enters the
                    // dictionary or the order list.
                    if (info.mail_id == 0)
                        continue;
                    ids.Add((Mail.ID)info.mail_id);

                    if (!_infos.ContainsKey((Mail.ID)info.mail_id))
                    {
                        _infos[(Mail.ID)info.mail_id] = new Mail
                        {
                            Id = (Mail.ID)info.mail_id
                        };
                    }
                    Mail v = _infos[(Mail.ID)info.mail_id];
                    v.HasAttach = info.is_has_attach > 0;
                    v.SendTime = info.send_time.FromCTime();
                    v.Title = info.title;
                    v.ExpireTime = info.validity_period.FromCTime();
                }

                // A zero anchor ID means the packet is the first page. Since the order list is
                // cleared first, the list is rebuilt in packet order.
                if (pak.mail_id == 0)
                {//邮件列表初始化
                    _sequences.Clear();
                    for (int i = 0; i < ids.Count; i++)
                    {
                        if (i < _sequences.Count)
                        {
                            _sequences[i] = ids[i];
                        }
                        else
                        {
                            _sequences.Add(ids[i]);
                        }
                    }
                }
                else
                {//后面新增
                    // A nonzero anchor is an ID already in the order list. If it is missing, the
                    // order stays as it was, but the headers were still cached above and the list
                    // event still fires.
                    int index = _sequences.FindIndex(x => (uint)x == pak.mail_id);
                    if (index >= 0)
                    {
                        if (pak.is_backward != 0)
                        {
                            // For a backward page the IDs are reversed and written into the slots
                            // before the anchor, moving toward the front and inserting at index 0
                            // once those run out. For [A, B, C] with anchor C and page [X, Y, Z],
                            // Z goes to slot 1, Y goes to slot 0, and X is inserted, giving [X, Y,
                            // Z, C].
                            ids.Reverse();
                            for (int i = index - 1, j = 0; j < ids.Count; j++)
                            {
                                if (i - j >= 0)
                                {
                                    _sequences[i - j] = ids[j];
                                }
                                else
                                {
                                    _sequences.Insert(0, ids[j]);
                                }
                            }
                        }
                        else
                        {
                            // For a forward page the slots after the anchor are overwritten and
                            // the rest is appended. For [A, B, C, D] with anchor B and page [X, Y,
                            // Z], the result is [A, B, X, Y, Z]. Overwritten IDs stay in the
                            // dictionary.
                            for (int i = index + 1, j = 0; j < ids.Count; j++)
                            {
                                if (i + j < _sequences.Count)
                                {
                                    _sequences[i + j] = ids[j];
                                }
                                else
                                {
                                    _sequences.Add(ids[j]);
                                }
                            }
                        }
                    }
                }
                GameEvent.Notify(EventID.MailList);
            }
        }
    }
}
