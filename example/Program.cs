/*
 * Feeds the library the inputs a game client would: a decoded login reply as nested Hashtables and
 * ArrayLists, map CSV text with a header row, and a banned-word file. It then prints what each
 * part worked out from them. The steps are independent of one another. The only state they leave
 * behind is the static data held by MapDB, ShopDB and StringFilter.instance.
 */
using System;
using System.Collections;
using System.IO;

namespace JesusLib.Example
{
    /** Does a caller's part: hands the library decoded JSON, map CSV text and a banned-word file. */
    public static class Program
    {
        public static void Main()
        {
            // What a JSON decoder hands over for an account/login reply.
            var loginReply = new Hashtable
            {
                { "result", true },
                { "userinfo", new Hashtable { { "userid", 42L }, { "nickname", "peter" }, { "egg", 3L }, { "maxegg", 5L }, { "eggtime", DateTime.UtcNow.ToBinary() } } },
                { "ranking", new ArrayList { new Hashtable { { "userid", 7L }, { "nickname", "john" }, { "totalScore", 1200L } } } },
                { "msgs", new ArrayList() },
            };
            // Numbers in the table are longs, as a decoder gives them. With egg 3 and eggtime set
            // to now, GetLife has nothing to regrow and reports 3 of 5.
            var login = new Account_LogInResponse();
            login.Parse(loginReply);
            Console.WriteLine("login: result={0}, user {1} '{2}', lives {3}/{4}, ranking[0] '{5}'",
                login.result, login.userinfo.userid, login.userinfo.nickname, login.userinfo.GetLife(),
                login.userinfo.maxegg, login.ranking[0].nickname);

            // Stages 1 and 2 share Genesis, so they form one category. Stage 1's empty gamemode
            // field reads as Link, as the map tests show.
            MapDB.Load("stage,categoryname,page,maxscore,content,gamemode,shortname,stagebonus\n" +
                "1,Genesis,p1,1000,first,,Gen,5\n" +
                "2,Genesis,p1,2000,second,Match3,Gen,5\n" +
                "3,Exodus,p2,3000,third,Link,Ex,10\n");
            foreach (MapCategory category in MapDB.mapCategories)
                foreach (MapData map in category.mapdatas)
                    Console.WriteLine("category {0}: stage {1} ({2} of category, {3})", category.name, map.stage, map.stageInCategory, map.gamemode);

            Console.WriteLine("price: {0} eggs for {1} fish", ShopDB.GetEggShopData(1).egg, ShopDB.GetEggShopData(1).pricefish);

            string path = Path.GetTempFileName();
            File.WriteAllText(path, "badword\nfool\n");
            StringFilter.Load(path);
            // Deleting the file at once is fine because Load has already stored the words in
            // StringFilter.instance.
            File.Delete(path);
            // CheckFilter returns the matched banned word or null, and spaced-out text still
            // matches, as the filter tests show.
            Console.WriteLine("banned word found: {0}", StringFilter.instance.CheckFilter("what a f o o l"));
        }
    }
}
