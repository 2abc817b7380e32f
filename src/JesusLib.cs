/*
 * Plain property classes that mirror a decoded JSON profile: an id, a name, a picture whose data
 * holds a url and a silhouette flag, and a friend list made of friend entries plus next and prev
 * paging strings.
 */
using System.Collections.Generic;
using System.Collections;

namespace JesusLib
{
    #region 페이스북

    public class Paging
    {
        public string next { get; set; }
        public string prev { get; set; }
    }

    public class Friend
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Friends reuse the same Picture shape as the profile itself.
        /// </summary>
        public Picture picture { get; set; }
    }

    public class Friends
    {
        public IList<Friend> data { get; set; }
        public Paging paging { get; set; }
    }

    public class PictureData
    {
        public string url { get; set; }
        public bool is_silhouette { get; set; }
    }

    public class Picture
    {
        public PictureData data { get; set; }
    }

    public class FacebookInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        public Picture picture { get; set; }
        public Friends friends { get; set; }
    }

    #endregion
}
