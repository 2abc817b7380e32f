/*
 * Reads a board-list reply into three BoardListItem parts (an event list, one notice and one daily
 * QT item) plus the dailys field, which is kept as a plain string.
 */
using System.Collections;
using System.Collections.Generic;

namespace JesusLib
{
	public class BoardListResponse : Response
	{

		// 이벤트 리스트.
		public List<BoardListItem> events {get;set;}
		// 공지.
		public BoardListItem notice {get;set;}
		// 오늘의 qt.
		public BoardListItem qt {get;set;}
		// 데일리 목록.
		public string dailys {get;set;}

		public override void DoParse (Hashtable table)
		{
			events = JsonHelper.ReadList<BoardListItem>(table, "events");
			notice = JsonHelper.ReadObject<BoardListItem>(table, "notice");
			qt = JsonHelper.ReadObject<BoardListItem>(table, "qt");
			dailys = JsonHelper.ReadString(table, "dailys");
		}

	}
}
