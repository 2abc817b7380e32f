using System.Collections;

namespace JesusLib
{
	public class BoardListItem : IJsonObject
	{
		public long id {get;set;}
		public string title {get;set;}
		public string content {get;set;}
		// 날짜.
		public long datetime {get;set;}
		// 팝업여부.
		public bool ispopup {get;set;}
		// 팝업 시작 날짜.
		public long pop_start_dt {get;set;}
		// 팝업 종료날짜.
		public long pop_end_dt {get;set;}
		// 팝업 이미지URL.
		public string pop_img_url {get;set;}
		// 팝업 링크URL.
		public string pop_link_url {get;set;}
		// 닫힌날에서 몇날이 지나면 팝업을 다시 띄울것인지를 지정하는 번호.
		public int pop_hide_day {get;set;}
		// 오늘 이벤트 시도 회수.
		public int	today_event_count {get;set;}
		// 이벤트 여부.
		public bool isgift {get;set;}
		// 이벤트 시작 날짜.
		public long ev_start_dt {get;set;}
		// 이벤트 종료 날짜.
		public long ev_end_dt {get;set;}
		/// <summary>
		/// Whether the event is in service.
		/// </summary>
		public bool ev_service_yn {get;set;}
		// 업데이트 주기(h : 시간 단위 ; d : 일단위 m : 월단위)
		public string ev_type {get;set;}

		/// <summary>
		/// Missing keys fall back to whatever JsonHelper returns for absent fields.
		/// </summary>
		public void Parse(Hashtable table)
		{
			id = JsonHelper.ReadLong(table, "id");
			title = JsonHelper.ReadString(table, "title");
			content = JsonHelper.ReadString(table, "content");
			datetime = JsonHelper.ReadLong(table, "datetime");
			ispopup = JsonHelper.ReadBool(table, "ispopup");
			pop_start_dt = JsonHelper.ReadLong(table, "pop_start_dt");
			pop_end_dt = JsonHelper.ReadLong(table, "pop_end_dt");
			pop_img_url = JsonHelper.ReadString(table, "pop_img_url");
			pop_link_url = JsonHelper.ReadString(table, "pop_link_url");
			pop_hide_day = JsonHelper.ReadInt(table, "pop_hide_day");
			today_event_count = JsonHelper.ReadInt(table, "today_event_count");
			isgift = JsonHelper.ReadBool(table, "isgift");
			ev_start_dt = JsonHelper.ReadLong(table, "ev_start_dt");
			ev_end_dt = JsonHelper.ReadLong(table, "ev_end_dt");
			ev_service_yn = JsonHelper.ReadBool(table, "ev_service_yn");
			ev_type = JsonHelper.ReadString(table, "ev_type");
		}
	}
}
