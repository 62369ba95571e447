/*
 * Sends mail packets to the client in the world and checks how MailSystem keeps its ordered mail
 * list and per-mail info. The packets cover the count, list pages, detail, attachments and
 * deletes. Brief builds one mail summary for the list pages. The last steps show how a first page
 * and a page anchored before a mail replace parts of the list.
 */
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class MailTests
    {
        /// <summary>
        /// One summary: mail id, attachment flag, send time 1000, a 32-byte title and expiry 2000,
        /// as the send and expire checks below read them back.
        /// </summary>
        static byte[] Brief(uint id, byte attach, string title) => Online.Body(id, attach, 1000u, (title, 32), 2000u);

        [Fact]
        public void MailboxFollowsListsDetailAttachmentsAndDeletes()
        {
            using (var server = Online.InWorld())
            {
                var mail = MailSystem.Current;
                server.Send("S2C_MAIL_COUNT", Online.Body(3u));
                // The count comes from its own packet and is independent of the list.
                Assert.True(Online.Until(() => mail.MailCount == 3, 5));

                // First page (mail_id 0), then the page after mail 12.
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 0u, (byte)0, Brief(11, 1, "Hello"), Brief(12, 0, "Bye")), EventID.MailList));
                // A page anchored after mail 12 appends mail 13 behind the first page.
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 12u, (byte)0, Brief(13, 1, "Again")), EventID.MailList));
                Assert.Equal(new uint[] { 11, 12, 13 }, mail.GetMailList().Select(id => (uint)id));
                var hello = mail.GetMailInfo((Mail.ID)11);
                Assert.Equal("Hello", hello.Title);
                Assert.True(hello.HasAttach);
                Assert.Equal(1000u.FromCTime(), hello.SendTime);
                Assert.Equal(2000u.FromCTime(), hello.ExpireTime);

                // The detail fills the existing info for mail 11 in place. It carries the content,
                // one currency (id 1, 500) and one item (1001, 2).
                var detail = server.Push("S2C_MAIL_DETAIL", Wire.Pad(340, 11u, ("Dear tester", 256), 1u, 0u, 0u, 0u, 0u, 500u, 0u, 0u, 0u, 0u, 1001u, 0u, 0u, 0u, 0u, 2u), EventID.MailDetail);
                Assert.Equal(11, detail.GetProperty("MailId").ToInt());
                Assert.Equal("Dear tester", hello.Content);
                Assert.Equal((1, 500u), hello.Currencys.Select(a => ((int)a.Id, a.Quantity)).Single());
                Assert.Equal((1001, 2u), hello.Items.Select(a => ((int)a.Id, a.Quantity)).Single());

                // Taking mail 11's attachment clears both its flag and its item list on the same
                // info object.
                Assert.NotNull(server.Push("S2C_ATTACH", Wire.Pad(84, 11u), EventID.MailAttachTaken));
                Assert.False(hello.HasAttach);
                Assert.Empty(hello.Items);
                Assert.NotNull(server.Push("S2C_ATTACH_QUICK", Wire.Pad(840, 13u), EventID.MailQuickAttach));
                Assert.False(mail.GetMailInfo((Mail.ID)13).HasAttach);

                // The deleted mail leaves both the lookup and the list, and the order of the rest
                // is kept.
                var deleted = (EventMailDeleted)server.Push("S2C_MAIL_DELETE", Online.Body(12u), EventID.MailDeleted);
                Assert.Equal(12u, deleted.MailId);
                Assert.Null(mail.GetMailInfo((Mail.ID)12));
                Assert.Equal(new uint[] { 11, 13 }, mail.GetMailList().Select(id => (uint)id));

                // Quick delete comes in pages; the mails go when the last page is in.
                server.Send("S2C_MAIL_QUICK_DELETE", Wire.Pad(41, (byte)0, 11u));
                // The first page (flag 0) is sent without waiting. The second (flag 1) raises the
                // event, whose id array holds both mails plus zero slots.
                var quick = (EventMailQuickDelete)server.Push("S2C_MAIL_QUICK_DELETE", Wire.Pad(41, (byte)1, 13u), EventID.MailQuickDelete);
                Assert.Equal(new uint[] { 11, 13 }, quick.MailIds.Where(id => id != 0));
                Assert.Empty(mail.GetMailList());
                Assert.Empty(mail.GetMailsInfo());

                // The older list packet patches the mails without ordering them.
                server.Send("S2C_MAIL_LIST", Wire.Pad(454, 0u, Brief(21, 0, "Old")));
                // The older packet raises no awaited event, so the title is polled.
                Assert.True(Online.Until(() => mail.GetMailInfo((Mail.ID)21)?.Title == "Old", 5));

                // A first page starts the list afresh, even a shorter one.
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 0u, (byte)0, Brief(31, 0, "A"), Brief(32, 0, "B")), EventID.MailList));
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 0u, (byte)0, Brief(32, 0, "B")), EventID.MailList));
                // The second first page replaces the list, so mail 31 is dropped.
                Assert.Equal(new uint[] { 32 }, mail.GetMailList().Select(id => (uint)id));

                // A page before mail 32 with more mails than the list holds before it: they lead the list, in order.
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 0u, (byte)0, Brief(31, 0, "A"), Brief(32, 0, "B")), EventID.MailList));
                Assert.NotNull(server.Push("S2C_MAIL_LIST_1", Wire.Pad(455, 32u, (byte)1, Brief(29, 0, "Y"), Brief(30, 0, "Z")), EventID.MailList));
                // With the list at 31 and 32, the page before 32 replaces everything ahead of 32,
                // so 31 is dropped and 29 and 30 lead.
                Assert.Equal(new uint[] { 29, 30, 32 }, mail.GetMailList().Select(id => (uint)id));
            }
        }
    }
}
