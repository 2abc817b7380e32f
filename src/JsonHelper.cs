/*
 * Reads typed values out of a decoded JSON object held as a Hashtable and builds reply objects
 * from it. Each reader checks the key first and returns a fixed default when it is absent: null
 * for lists, default(T) for objects, an empty string, 0, 0L, false or 0.0f. Nested objects and
 * list elements are built by creating a T and handing its own Hashtable to T.Parse, so parsing
 * recurses down the tree. Response.Parse fills the fields every reply shares and then calls
 * DoParse, where each subclass reads only its own keys through these helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace JesusLib
{
    /**
     * Json 테이블 읽기 헬퍼
     */
    public static class JsonHelper
    {
        /**  목록을 읽는다.*/
        public static List<T> ReadList<T>(Hashtable table, string key) where T : IJsonObject, new()
        {
            // A missing key gives null, not an empty list, so callers must tell an absent list
            // apart from an empty one.
            if (!table.ContainsKey(key))
                return null;

            // The value must be an ArrayList; the as cast yields null for anything else, and the
            // Count read that follows then throws NullReferenceException.
            ArrayList array = table[key] as ArrayList;
            // Capacity matches the source count, and elements keep their JSON order because each
            // is appended in index order.
            List<T> list = new List<T>(array.Count);
            for (int i = 0; i < array.Count; i++)
            {
                // Each element is passed to T.Parse as its own Hashtable, the same way ReadObject
                // builds a single object.
                Hashtable element = array[i] as Hashtable;
                T obj = new T();
                obj.Parse(element);
                list.Add(obj);
            }
            return list;
        }

        /**  객체를 읽는다.*/
        public static T ReadObject<T>(Hashtable table, string key) where T : IJsonObject, new()
        {
            // An absent key returns default(T), which is null for class types, so the caller gets
            // no object rather than an empty one.
            if (!table.ContainsKey(key))
                return default(T);

            Hashtable element = table[key] as Hashtable;
            T obj = new T();
            obj.Parse(element);
            return obj;
        }

        /**  문자열을 읽는다.*/
        public static string ReadString(Hashtable table, string key)
        {
            if (!table.ContainsKey(key))
                return string.Empty;
            // A missing key yields string.Empty, but a present value that is not a string, such as
            // a number, yields null through the as cast, so callers can receive either.
            return table[key] as string;
        }

        /**  정수를 읽는다.*/
        public static int ReadInt(Hashtable table, string key)
        {
            if (!table.ContainsKey(key))
                return 0;
            // Convert.ToInt32 accepts boxed numbers, numeric strings and booleans; a null value
            // becomes 0, and a double rounds to the nearest even integer, so 2.5 gives 2 and 3.5
            // gives 4.
            return Convert.ToInt32(table[key]);
        }

        /**  long 정수를 읽는다.*/
        public static long ReadLong(Hashtable table, string key)
        {
            if (!table.ContainsKey(key))
                return 0L;
            // Same conversion rules as ReadInt, but into 64 bits.
            return Convert.ToInt64(table[key]);
        }

        /**  bool 값을 읽는다.*/
        public static bool ReadBool(Hashtable table, string key)
        {
            if (!table.ContainsKey(key))
                return false;
            // Nonzero numbers become true, and the strings true and false parse without regard to
            // case; any other string throws FormatException.
            return Convert.ToBoolean(table[key]);
        }

        /**  실수를 읽는다.*/
        public static float ReadFloat(Hashtable table, string key)
        {
            if (!table.ContainsKey(key))
                return 0.0f;
            // Going through double lets integer, double and numeric-string values all convert
            // before narrowing to float, which keeps only about seven significant digits.
            return (float)Convert.ToDouble(table[key]);
        }

        /**  객체를 읽는다.*/
        public static void Read<T>(Hashtable table, string key, out T rt) where T : IJsonObject, new()
        {
            // These out overloads repeat the ReadX defaults and conversions exactly; the overload
            // is picked by the type of the target variable instead of by method name.
            if (!table.ContainsKey(key))
            {
                rt = default(T);
                return;
            }
            Hashtable element = table[key] as Hashtable;
            T obj = new T();
            obj.Parse(element);
            rt = obj;
        }

        /**  문자열을 읽는다.*/
        public static void Read(Hashtable table, string key, out string rt)
        {
            if (!table.ContainsKey(key))
            {
                rt = string.Empty;
                return;
            }
            rt = table[key] as string;
        }

        /**  정수를 읽는다.*/
        public static void Read(Hashtable table, string key, out int rt)
        {
            if (!table.ContainsKey(key))
            {
                rt = 0;
                return;
            }
            rt = Convert.ToInt32(table[key]);
        }

        /**  long 정수를 읽는다.*/
        public static void Read(Hashtable table, string key, out long rt)
        {
            if (!table.ContainsKey(key))
            {
                rt = 0L;
                return;
            }
            rt = Convert.ToInt64(table[key]);
        }

        /**  bool 값을 읽는다.*/
        public static void Read(Hashtable table, string key, out bool rt)
        {
            if (!table.ContainsKey(key))
            {
                rt = false;
                return;
            }
            rt = Convert.ToBoolean(table[key]);
        }

        /**  실수를 읽는다.*/
        public static void Read(Hashtable table, string key, out float rt)
        {
            if (!table.ContainsKey(key))
            {
                rt = 0.0f;
                return;
            }
            rt = (float)Convert.ToDouble(table[key]);
        }
    }

    #region IJsonObject

    /**
     * Json에 대한 정보
     *
     */
    public abstract class Response : IJsonObject
    {
        /// <summary>
        /// Present on every reply, and filled before any subclass field.
        /// </summary>
        public bool result { get; set; }
        public string servermsg { get; set; }
        public string url { get; set; }

        #region IJsonObject 멤버

        /**  json 내용 파싱*/
        public void Parse(Hashtable table)
        {
            result = JsonHelper.ReadBool(table, "result");
            servermsg = JsonHelper.ReadString(table, "servermsg");
            url = JsonHelper.ReadString(table, "url");
            // DoParse runs after the shared fields are set, so an override can already read result
            // while parsing its own keys.
            DoParse(table);
        }

        #endregion


        /**  단위별 Json 파싱*/
        public abstract void DoParse(Hashtable table);
    }

    /**
     * 초대 메시지
     *
     * friend/invite_msg 프로토콜에서 사용 됨
     */
    public class InviteMsgResponse : Response
    {
        public string msg { get; set; }
        public string link { get; set; }

        /**  단위별 json 파싱*/
        public override void DoParse(Hashtable table)
        {
            msg = JsonHelper.ReadString(table, "msg");
            link = JsonHelper.ReadString(table, "link");
        }
    }

    /**
     * 계정 체크
     *
     * account/account_check 프로토콜에서 사용 됨
     */
    public class Account_CheckDupResponse : Response
    {
        public bool ok { get; set; }
        public override void DoParse(Hashtable table)
        {
            ok = JsonHelper.ReadBool(table, "ok");
        }
    }

    /**
     * 로그인 응답
     *
     * account/login 프로토콜에서 사용 됨
     */
    public class Account_LogInResponse : Response
    {
        public UserInfo userinfo { get; set; }
        public List<UserInfo_Simple> ranking { get; set; }
        public List<UserInfo_Simple> friendsphone { get; set; }
        public List<Message> msgs { get; set; }
        public int rank { get; set; }
        public int sessionid { get; set; }
        public string eventmsg { get; set; }
        public string iosdownloadURL { get; set; }
        public string anddownloadURL { get; set; }
       
        public override void DoParse(Hashtable table)
        {
            // Absent objects and lists stay null here while absent numbers read as 0 and absent
            // strings as empty, so a login reply without ranking leaves ranking null.
            userinfo = JsonHelper.ReadObject<UserInfo>(table, "userinfo");
            ranking = JsonHelper.ReadList<UserInfo_Simple>(table, "ranking");
            friendsphone = JsonHelper.ReadList<UserInfo_Simple>(table, "friendsphone");
            msgs = JsonHelper.ReadList<Message>(table, "msgs");
            rank = JsonHelper.ReadInt(table, "rank");
            sessionid = JsonHelper.ReadInt(table, "sessionid");
            eventmsg = JsonHelper.ReadString(table, "eventmsg");
            iosdownloadURL = JsonHelper.ReadString(table, "iosdownloadURL");
            anddownloadURL = JsonHelper.ReadString(table, "anddownloadURL");
        }

    }

    /**
     * 메시지 리스트
     *
     * friend/msg_list 프로토콜에서 사용 됨
     */
    public class MsgListResponse : Response
    {
        public List<Message> msgs { get; set; }
        public override void DoParse(Hashtable table)
        {
            msgs = JsonHelper.ReadList<Message>(table, "msgs");
        }
    }

    /**
     * 구매
     *
     * item/buy 프로토콜에서 사용 됨
     */
    public class BuyResponse : Response
    {
        public UserInfo userinfo { get; set; }
        public override void DoParse(Hashtable table)
        {
            userinfo = JsonHelper.ReadObject<UserInfo>(table, "userinfo");
        }
    }

    /**
     * 메시지 받음
     *
     * friend/accept_message 프로토콜에서 사용 됨
     */
    public class AcceptMessageResponse : Response
    {
        public int egg { get; set; }
        public int fish { get; set; }
        public int bread { get; set; }
        public int ownedcharacter { get; set; }

        public override void DoParse(Hashtable table)
        {
            egg = JsonHelper.ReadInt(table, "egg");
            fish = JsonHelper.ReadInt(table, "fish");
            bread = JsonHelper.ReadInt(table, "bread");
            ownedcharacter = JsonHelper.ReadInt(table, "ownedcharacter");
        }
    }

    /**
     * 스테이지 시작
     *
     * stage/start_game 프로토콜에서 사용 됨
     */
    public class StartGameResponse : Response
    {
        public int bread { get; set; }
        public int egg { get; set; }
        public long eggtime { get; set; }
        public override void DoParse(Hashtable table)
        {
            bread = JsonHelper.ReadInt(table, "bread");
            egg = JsonHelper.ReadInt(table, "egg");
            // eggtime goes through ReadLong, unlike the int counters beside it.
            eggtime = JsonHelper.ReadLong(table, "eggtime");
        }
    }

    /**
     * 제한시간 더 받기
     *
     * stage/moretime 프로토콜에서 사용 됨
     */
    public class MoreTimeResponse : Response
    {
        public int fish { get; set; }
        public override void DoParse(Hashtable table)
        {
            fish = JsonHelper.ReadInt(table, "fish");
        }
    }

    /**
     * 게임 결과
     *
     * stage/game_result 프로토콜에서 사용 됨
     */
    public class GameResultResponse : Response
    {
        public UserInfo myInfo { get; set; }
        public int rank { get; set; }
        public string resultmsg { get; set; }

        public override void DoParse(Hashtable table)
        {
            myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
            rank = JsonHelper.ReadInt(table, "rank");
            resultmsg = JsonHelper.ReadString(table, "resultmsg");
        }
    }

    /**
     * 값이 없음
     * 
     * 기본 프로토콜이 사용 
     */
    public class NullResponse : Response
    {
        /// <summary>
        /// Only the shared fields read in Parse are filled; replies with no payload use this type.
        /// </summary>
        public override void DoParse(Hashtable table)
        {
        }
    }

    /**
     * 유저 리스트
     *
     * ranking/rank_list 프로토콜에서 사용 됨
     */
    public class UserListResponse : Response
    {
        public UserInfo myInfo { get; set; }
        public List<UserInfo_Simple> friends { get; set; }
        public int rank { get; set; }
        public override void DoParse(Hashtable table)
        {
            // The caller's own info is read from the myInfo key here and in GameResultResponse,
            // while the login reply reads userinfo instead.
            myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
            friends = JsonHelper.ReadList<UserInfo_Simple>(table, "friends");
            rank = JsonHelper.ReadInt(table, "rank");
        }

    }

    #endregion
}
