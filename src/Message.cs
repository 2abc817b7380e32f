using System.Collections;

namespace JesusLib
{
    /// <summary>
    /// 서버에 등록된 메세지를 담는 클래스
    /// </summary>
    public class Message : IJsonObject
    {
        // 서버에서 관리되는 메세지의 고유 ID
        public long msgid { get; set; }
        // 페이스북에서 읽어온 사용자의 이름( "*Guest*" 는 게스트유저)
        public string fromname { get; set; }
        // 페이스북 사용자의 고유ID
        public string facebookid { get; set; }
        // 페이스북 프로파일 이미지의 주소
        public string pictureurl { get; set; }
        public string phone { get; set; }
        // character
        public int character { get; set; }
        // 보내는 사람의 서버에서 관리되는 ID
        public long from { get; set; }
        //받는 사람의 서버에서 관리되는 ID
        public long to { get; set; }
        // 메세지의 타입 
        public string type { get; set; }
        // 새생명 혹은 사람낚기
        public int info { get; set; }
        /// <summary>
        /// Send time of the message as a long value from the server.
        /// </summary>
        public long sendtime { get; set; }

        public void Parse(Hashtable table)
        {
            msgid = JsonHelper.ReadLong(table, "msgid");
            fromname = JsonHelper.ReadString(table, "fromname");
            facebookid = JsonHelper.ReadString(table, "facebookid");
            pictureurl = JsonHelper.ReadString(table, "pictureurl");
            phone = JsonHelper.ReadString(table, "phone");
            character = JsonHelper.ReadInt(table, "character");
            from = JsonHelper.ReadLong(table, "from");
            to = JsonHelper.ReadLong(table, "to");
            type = JsonHelper.ReadString(table, "type");
            info = JsonHelper.ReadInt(table, "info");
            sendtime = JsonHelper.ReadLong(table, "sendtime");
        }
    }
}
