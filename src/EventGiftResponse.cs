/*
 * Reads a gift reply: the player's updated UserInfo under myInfo and the gift under evGift.
 */
using System.Collections;

namespace JesusLib
{
	public class EventGiftResponse : Response
	{
		public UserInfo myInfo {get;set;}
		public EventGIft evGift {get;set;}

		public override void DoParse (Hashtable table)
		{
			myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
			evGift = JsonHelper.ReadObject<EventGIft>(table, "evGift");
		}

	}
}
