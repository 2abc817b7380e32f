/*
 * Holds one user's event record parsed from a hashtable; ev_yn is kept as a string, while every
 * other field is read as an int.
 */
using System.Collections;

namespace JesusLib
{
	public class EventUser : IJsonObject
	{
		public int	ev_id {get;set;}
		public int userid {get;set;}
		// 가장 최근에 있었던 이벤트.
		public int	ev_cd {get;set;}
		// 시도횟수.
		public int	ev_cnt {get;set;}
		// 당첨여부.
		public string ev_yn {get;set;}

		public void Parse(Hashtable table)
		{
			ev_id = JsonHelper.ReadInt(table, "ev_id");
			userid = JsonHelper.ReadInt(table, "userid");
			ev_cd = JsonHelper.ReadInt(table, "ev_cd");
			ev_cnt = JsonHelper.ReadInt(table, "ev_cnt");
			ev_yn = JsonHelper.ReadString(table, "ev_yn");
		}

	}
}
