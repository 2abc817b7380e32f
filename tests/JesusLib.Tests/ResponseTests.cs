/*
 * Tests the reply classes that turn decoded JSON into typed fields; the JSON arrives as Hashtables
 * holding longs, bools, strings, nested Hashtables and ArrayLists. Every reply is used the same
 * way: construct it, call Parse with the table, then read its fields. Parse first fills the common
 * result, servermsg and url fields, then calls the subclass's DoParse, which reads its own keys.
 * Nested tables become typed objects, ArrayLists become typed lists, and missing keys leave
 * defaults or null.
 */
using System;
using System.Collections;
using Xunit;

namespace JesusLib.Tests
{
    public class ResponseTests
    {
        /** A full user record as a JSON decoder hands it over. */
        static Hashtable UserTable()
        {
            // Every number is a long, as a decoder hands it over. The replies still compare int
            // fields against these values, so the readers narrow longs to int. eggtime is above
            // int.MaxValue, so only a long read keeps it intact.
            return new Hashtable
            {
                { "userid", 42L }, { "nickname", "peter" }, { "phone", "010" }, { "facebookid", "fb42" },
                { "pictureurl", "http://pic" }, { "churchname", "grace" }, { "address1", "a1" },
                { "address2", "a2" }, { "address3", "a3" }, { "weekNum", 30L }, { "thisWeekScore", 900L },
                { "totalScore", 1500L }, { "stage", 7L }, { "character", 3L }, { "allowmsg", true },
                { "devicetoken", "tok" }, { "bread", 100L }, { "fish", 20L }, { "egg", 4L },
                { "eggtime", 5000000000L }, { "maxegg", 5L }, { "christevent", 2L }, { "ownedcharacter", 9L },
                { "upgrade0", 1L }, { "upgrade1", 2L }, { "upgrade2", 1L }, { "qt", true },
                { "notification", true }, { "language", "ko" },
            };
        }

        /// <summary>
        /// Records result and servermsg as DoParse sees them, to show that Parse has already set
        /// the common fields when DoParse runs.
        /// </summary>
        class OrderProbe : Response
        {
            public bool resultInDoParse;
            public string servermsgInDoParse;
            public override void DoParse(Hashtable table)
            {
                resultInDoParse = result;
                servermsgInDoParse = servermsg;
            }
        }

        [Fact]
        public void JsonHelperReadsValuesAndConvertsNumberStrings()
        {
            // Numbers arrive here as strings or as a long, and each reader converts them to the
            // type it is asked for.
            var table = new Hashtable
            {
                { "s", "text" }, { "i", "42" }, { "l", "5000000000" }, { "b", "true" }, { "f", 2L },
                { "o", new Hashtable { { "msgid", 7L } } },
                { "a", new ArrayList { new Hashtable { { "msgid", 8L } }, new Hashtable { { "msgid", 9L } } } },
            };
            Assert.Equal("text", JsonHelper.ReadString(table, "s"));
            // "42" becomes 42, and "5000000000" becomes a long above the int range.
            Assert.Equal(42, JsonHelper.ReadInt(table, "i"));
            Assert.Equal(5000000000L, JsonHelper.ReadLong(table, "l"));
            Assert.True(JsonHelper.ReadBool(table, "b"));
            // A long value of 2 reads as the float 2.
            Assert.Equal(2f, JsonHelper.ReadFloat(table, "f"));
            // ReadObject builds a Message from a nested table, and ReadList builds one Message per
            // ArrayList entry, keeping their order.
            Assert.Equal(7L, JsonHelper.ReadObject<Message>(table, "o").msgid);
            Assert.Equal(new long[] { 8, 9 }, JsonHelper.ReadList<Message>(table, "a").ConvertAll(m => m.msgid));

            // The out overloads choose a reader from the variable's type and must give the same
            // values as the named readers above.
            JsonHelper.Read(table, "s", out string s);
            JsonHelper.Read(table, "i", out int i);
            JsonHelper.Read(table, "l", out long l);
            JsonHelper.Read(table, "b", out bool b);
            JsonHelper.Read(table, "f", out float f);
            JsonHelper.Read(table, "o", out Message o);
            Assert.Equal(("text", 42, 5000000000L, true, 2f, 7L), (s, i, l, b, f, o.msgid));
        }

        [Fact]
        public void JsonHelperMissingKeysGiveDefaults()
        {
            var table = new Hashtable();
            // A missing string reads as string.Empty rather than null. Missing numbers read as 0,
            // bools as false, and objects and lists as null.
            Assert.Equal(string.Empty, JsonHelper.ReadString(table, "x"));
            Assert.Equal(0, JsonHelper.ReadInt(table, "x"));
            Assert.Equal(0L, JsonHelper.ReadLong(table, "x"));
            Assert.False(JsonHelper.ReadBool(table, "x"));
            Assert.Equal(0f, JsonHelper.ReadFloat(table, "x"));
            Assert.Null(JsonHelper.ReadObject<Message>(table, "x"));
            Assert.Null(JsonHelper.ReadList<Message>(table, "x"));

            JsonHelper.Read(table, "x", out string s);
            JsonHelper.Read(table, "x", out int i);
            JsonHelper.Read(table, "x", out long l);
            JsonHelper.Read(table, "x", out bool b);
            JsonHelper.Read(table, "x", out float f);
            JsonHelper.Read(table, "x", out Message o);
            Assert.Equal((string.Empty, 0, 0L, false, 0f, (Message)null), (s, i, l, b, f, o));
        }

        [Fact]
        public void CommonFieldsAreReadBeforeDoParse()
        {
            // url is the third common field, checked alongside result and servermsg.
            var table = new Hashtable { { "result", true }, { "servermsg", "hello" }, { "url", "http://x" } };
            // NullResponse reads no keys of its own, so it shows exactly what Parse fills by
            // itself.
            var reply = new NullResponse();
            reply.Parse(table);
            Assert.True(reply.result);
            Assert.Equal("hello", reply.servermsg);
            Assert.Equal("http://x", reply.url);

            var probe = new OrderProbe();
            probe.Parse(table);
            // If DoParse ran before the common fields were read, these would still hold false and
            // null.
            Assert.True(probe.resultInDoParse);
            Assert.Equal("hello", probe.servermsgInDoParse);
        }

        [Fact]
        public void LoginReplyFillsUserRankingAndMessages()
        {
            // A complete login reply: a user record, one ranking entry, an empty friendsphone
            // list, one message, and the session fields.
            var table = new Hashtable
            {
                { "result", true }, { "userinfo", UserTable() },
                { "ranking", new ArrayList { new Hashtable { { "userid", 5L }, { "nickname", "john" }, { "totalScore", 300L } } } },
                { "friendsphone", new ArrayList() },
                { "msgs", new ArrayList { new Hashtable { { "msgid", 11L }, { "from", 5L }, { "to", 42L } } } },
                { "rank", 3L }, { "sessionid", 77L }, { "eventmsg", "ev" },
                { "iosdownloadURL", "ios" }, { "anddownloadURL", "and" },
            };
            var reply = new Account_LogInResponse();
            reply.Parse(table);

            Assert.True(reply.result);
            UserInfo u = reply.userinfo;
            Assert.Equal((42L, "peter", "010", "fb42", "http://pic", "grace", "a1", "a2", "a3"),
                (u.userid, u.nickname, u.phone, u.facebookid, u.pictureurl, u.churchname, u.address1, u.address2, u.address3));
            // These fields hold ints but were read from the table's longs.
            Assert.Equal((30, 900, 1500, 7, 3, true), (u.weekNum, u.thisWeekScore, u.totalScore, u.stage, u.character, u.allowmsg));
            Assert.Equal(("tok", 100, 20, 4, 5000000000L, 5, 2, 9), (u.devicetoken, u.bread, u.fish, u.egg, u.eggtime, u.maxegg, u.christevent, u.ownedcharacter));
            Assert.Equal((1, 2, 1, true, true, "ko"), (u.upgrade0, u.upgrade1, u.upgrade2, u.qt, u.notification, u.language));
            Assert.Equal((5L, "john", 300), (reply.ranking[0].userid, reply.ranking[0].nickname, reply.ranking[0].totalScore));
            // An empty ArrayList gives an empty list, not null.
            Assert.Empty(reply.friendsphone);
            Assert.Equal(11L, reply.msgs[0].msgid);
            Assert.Equal((3, 77, "ev", "ios", "and"), (reply.rank, reply.sessionid, reply.eventmsg, reply.iosdownloadURL, reply.anddownloadURL));

            var empty = new Account_LogInResponse();
            // An empty reply leaves result false, nested objects and lists null, and numbers 0.
            empty.Parse(new Hashtable());
            Assert.False(empty.result);
            Assert.Null(empty.userinfo);
            Assert.Null(empty.ranking);
            Assert.Equal(0, empty.sessionid);
        }

        [Fact]
        public void AccountCheckAndInviteReplies()
        {
            var check = new Account_CheckDupResponse();
            // The duplicate check reads a single bool under "ok".
            check.Parse(new Hashtable { { "ok", true } });
            Assert.True(check.ok);

            var invite = new InviteMsgResponse();
            invite.Parse(new Hashtable { { "msg", "join us" }, { "link", "http://invite" } });
            Assert.Equal(("join us", "http://invite"), (invite.msg, invite.link));
        }

        [Fact]
        public void MessageListAndAcceptReplies()
        {
            // A message carrying every field; "from" and "to" are user ids given as longs.
            var message = new Hashtable
            {
                { "msgid", 11L }, { "fromname", "*Guest*" }, { "facebookid", "fb5" }, { "pictureurl", "p" },
                { "phone", "011" }, { "character", 2L }, { "from", 42L }, { "to", 5L }, { "type", "egg" },
                { "info", 1L }, { "sendtime", 5000000001L },
            };
            var list = new MsgListResponse();
            list.Parse(new Hashtable { { "msgs", new ArrayList { message } } });
            Message m = list.msgs[0];
            Assert.Equal((11L, "*Guest*", "fb5", "p", "011", 2), (m.msgid, m.fromname, m.facebookid, m.pictureurl, m.phone, m.character));
            Assert.Equal((42L, 5L, "egg", 1, 5000000001L), (m.from, m.to, m.type, m.info, m.sendtime));

            var accept = new AcceptMessageResponse();
            // The accept reply reads four counters that are separate from any user record.
            accept.Parse(new Hashtable { { "egg", 6L }, { "fish", 7L }, { "bread", 8L }, { "ownedcharacter", 3L } });
            Assert.Equal((6, 7, 8, 3), (accept.egg, accept.fish, accept.bread, accept.ownedcharacter));
        }

        [Fact]
        public void BuyAndUpgradeReplies()
        {
            var buy = new BuyResponse();
            // BuyResponse reads the user under "userinfo", while UpgradeResponse and the later
            // replies use "myInfo".
            buy.Parse(new Hashtable { { "userinfo", UserTable() } });
            Assert.Equal(100, buy.userinfo.bread);

            var upgrade = new UpgradeResponse();
            upgrade.Parse(new Hashtable { { "myInfo", UserTable() } });
            // GetUpgrade(1) returns upgrade1, which is 2 in UserTable.
            Assert.Equal(2, upgrade.myInfo.GetUpgrade(1));
        }

        [Fact]
        public void StageReplies()
        {
            // eggtime is a DateTime.ToBinary value, so the long has to come through unchanged.
            long eggtime = DateTime.UtcNow.ToBinary();
            var start = new StartGameResponse();
            start.Parse(new Hashtable { { "bread", 10L }, { "egg", 3L }, { "eggtime", eggtime } });
            Assert.Equal((10, 3, eggtime), (start.bread, start.egg, start.eggtime));

            var more = new MoreTimeResponse();
            more.Parse(new Hashtable { { "fish", 18L } });
            Assert.Equal(18, more.fish);

            var result = new GameResultResponse();
            result.Parse(new Hashtable { { "myInfo", UserTable() }, { "rank", 2L }, { "resultmsg", "best" } });
            // totalScore is 1500 only if myInfo was read as a full UserInfo from UserTable.
            Assert.Equal((1500, 2, "best"), (result.myInfo.totalScore, result.rank, result.resultmsg));
        }

        [Fact]
        public void RankingListReply()
        {
            var reply = new UserListResponse();
            reply.Parse(new Hashtable
            {
                { "myInfo", UserTable() }, { "rank", 4L },
                { "friends", new ArrayList { new Hashtable { { "userid", 5L } }, new Hashtable { { "userid", 6L } } } },
            });
            Assert.Equal((42L, 4), (reply.myInfo.userid, reply.rank));
            // The friends list keeps the order the entries were sent in.
            Assert.Equal(new long[] { 5, 6 }, reply.friends.ConvertAll(f => f.userid));
        }

        [Fact]
        public void BoardListReplyFillsOnlyTheSectionsSent()
        {
            // A board item with every field filled; the date fields are plain longs.
            var item = new Hashtable
            {
                { "id", 1L }, { "title", "t" }, { "content", "c" }, { "datetime", 100L }, { "ispopup", true },
                { "pop_start_dt", 200L }, { "pop_end_dt", 300L }, { "pop_img_url", "img" }, { "pop_link_url", "link" },
                { "pop_hide_day", 3L }, { "today_event_count", 2L }, { "isgift", true }, { "ev_start_dt", 400L },
                { "ev_end_dt", 500L }, { "ev_service_yn", true }, { "ev_type", "d" },
            };
            var full = new BoardListResponse();
            // dailys is a plain string and is kept exactly as sent.
            full.Parse(new Hashtable
            {
                { "events", new ArrayList { item } }, { "notice", new Hashtable { { "title", "notice" } } },
                { "qt", new Hashtable { { "title", "qt" } } }, { "dailys", "1,2" },
            });
            BoardListItem e = full.events[0];
            Assert.Equal((1L, "t", "c", 100L, true, 200L, 300L, "img", "link"),
                (e.id, e.title, e.content, e.datetime, e.ispopup, e.pop_start_dt, e.pop_end_dt, e.pop_img_url, e.pop_link_url));
            Assert.Equal((3, 2, true, 400L, 500L, true, "d"),
                (e.pop_hide_day, e.today_event_count, e.isgift, e.ev_start_dt, e.ev_end_dt, e.ev_service_yn, e.ev_type));
            Assert.Equal(("notice", "qt", "1,2"), (full.notice.title, full.qt.title, full.dailys));

            var part = new BoardListResponse();
            // When only notice is sent, the other sections stay null rather than becoming empty.
            part.Parse(new Hashtable { { "notice", new Hashtable { { "title", "only" } } } });
            Assert.Equal("only", part.notice.title);
            Assert.Null(part.events);
            Assert.Null(part.qt);
        }

        [Fact]
        public void EventGiftReplies()
        {
            var gift = new EventGiftResponse();
            gift.Parse(new Hashtable
            {
                { "myInfo", UserTable() },
                { "evGift", new Hashtable
                    {
                        { "gift_id", 1L }, { "gift_name", "bread box" }, { "gift_bread", 100L }, { "gift_fish", 5L },
                        { "gift_egg", 2L }, { "gift_character", 4L }, { "gift_img_url", "img" }, { "set_character", 6L },
                    } },
            });
            // EventGIft is the declared type name.
            EventGIft g = gift.evGift;
            Assert.Equal((1, "bread box", 100, 5, 2, 4, "img", 6),
                (g.gift_id, g.gift_name, g.gift_bread, g.gift_fish, g.gift_egg, g.gift_character, g.gift_img_url, g.set_character));
            Assert.Equal(42L, gift.myInfo.userid);

            var send = new EventSendGiftResponse();
            send.Parse(new Hashtable
            {
                { "myInfo", UserTable() }, { "today_event_count", 3L },
                { "eventus", new Hashtable { { "ev_id", 9L }, { "userid", 42L }, { "ev_cd", 2L }, { "ev_cnt", 5L }, { "ev_yn", "Y" } } },
            });
            EventUser u = send.eventus;
            Assert.Equal((9, 42, 2, 5, "Y"), (u.ev_id, u.userid, u.ev_cd, u.ev_cnt, u.ev_yn));
            Assert.Equal(3, send.today_event_count);
            // The egg count of 4 comes from UserTable.
            Assert.Equal(4, send.myInfo.egg);
        }
    }
}
