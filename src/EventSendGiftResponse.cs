using System.Collections;

namespace JesusLib
{
	public class EventSendGiftResponse : Response
	{

		public UserInfo myInfo {get;set;}
		public EventUser eventus {get;set;}
		public int today_event_count {get;set;}

		/// <summary>
		/// Only myInfo and eventus are read from the reply, so today_event_count keeps its default.
		/// </summary>
		public override void DoParse (Hashtable table)
		{
			myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
			eventus = JsonHelper.ReadObject<EventUser>(table, "eventus");
		}


	}
}
