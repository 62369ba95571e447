/*
 * Data holders for mail. Mail carries the full message: sender, receiver and content; attached
 * items and currencies as Award lists; gold, diamond, AP and exp amounts; read and attachment
 * flags; and send and expiry times. MailBrief keeps only the id, title, attachment flag and the
 * two times. Both derive from AttrSet.
 */
using System;
using System.Collections.Generic;

namespace Cafe.Model
{
    public partial class Mail : AttrSet
    {
        public Mail.ID Id { get; set; }
        public string Title { get; set; }
        public RoleID RoleId { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Content { get; set; }
        public uint Category { get; set; }
        public List<Award> Items { get; set; }
        public List<Award> Currencys { get; set; }
        public int Gold { get; set; }
        public int Diamond { get; set; }
        public int AP { get; set; }
        public int Exp { get; set; }

        public bool IsRead { get; set; }
        public bool HasAttach { get; set; }
        public DateTime SendTime { get; set; }
        public DateTime ExpireTime { get; set; }

        /// <summary>
        /// Both attachment lists start empty rather than null, so callers can add to them or loop
        /// over them without a null check.
        /// </summary>
        public Mail()
        {
            this.Items = new List<Award>();
            this.Currencys = new List<Award>();
        }


        public void Clear()
        {

        }

    }

    public class MailBrief : AttrSet
    {

        public Mail.ID Id { get; set; }
        public string Title { get; set; }
        public bool HasAttach { get; set; }
        public DateTime SendTime { get; set; }
        public DateTime ExpireTime { get; set; }


        public void Clear()
        {

        }
    }

}
