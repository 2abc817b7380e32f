/*
 * Holds one event gift. Parse copies each property from the hashtable key with the same name, so
 * renaming a property does not change which key is read.
 */
using System.Collections;

namespace JesusLib
{
	public class EventGIft : IJsonObject
	{
		public int gift_id {get;set;}
		public string gift_name {get;set;}
		public int gift_bread {get;set;}
		public int gift_fish {get;set;}
		public int	gift_egg {get;set;}
		public int	gift_character {get;set;}
		public string	gift_img_url {get;set;}
		public int	set_character {get;set;}

		/// <summary>
		/// Every field is assigned on each call, so parsing a second table overwrites all values
		/// from the first.
		/// </summary>
		public void Parse(Hashtable table)
		{
			gift_id = JsonHelper.ReadInt(table, "gift_id");
			gift_name = JsonHelper.ReadString(table, "gift_name");
			gift_bread = JsonHelper.ReadInt(table, "gift_bread");
			gift_fish = JsonHelper.ReadInt(table, "gift_fish");
			gift_egg = JsonHelper.ReadInt(table, "gift_egg");
			gift_character = JsonHelper.ReadInt(table, "gift_character");
			gift_img_url = JsonHelper.ReadString(table, "gift_img_url");
			set_character = JsonHelper.ReadInt(table, "set_character");
		}
	}
}
