/*
 * Reads the reply after an event attempt: the player's UserInfo, their EventUser record under
 * eventus, and today's attempt count.
 */
using System.Collections;

namespace JesusLib
{
	public class EventSendGiftResponse : Response
	{

		public UserInfo myInfo {get;set;}
		public EventUser eventus {get;set;}
		public int today_event_count {get;set;}

		public override void DoParse (Hashtable table)
		{
			myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
			eventus = JsonHelper.ReadObject<EventUser>(table, "eventus");
			today_event_count = JsonHelper.ReadInt(table, "today_event_count");
		}


	}
}
