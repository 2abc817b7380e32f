/*
 * Reads an upgrade reply, which carries only the player's updated UserInfo under myInfo.
 */
using System.Collections;

namespace JesusLib
{
	public class UpgradeResponse : Response
	{
		public UserInfo myInfo {get;set;}

		public override void DoParse (Hashtable table)
		{
			myInfo = JsonHelper.ReadObject<UserInfo>(table, "myInfo");
		}
	}
}
