/*
 * Holds player profile and game state parsed from hashtables. UserInfo_Simple carries the profile
 * and scores, with weeks counted in whole weeks since a fixed UTC date. UserInfo adds currencies,
 * owned characters as a bit mask, three upgrade slots and lives. Every life read or change except
 * GetRawLife first runs Respawn, which refills egg from elapsed time since eggtime.
 */
using System;
using System.Collections;

namespace JesusLib
{
	public class UserInfo_Simple : IJsonObject
	{
		// 2013.3.20 기준 몇번째 주.
		public readonly static DateTime weekBasis = new DateTime(2013, 3, 20, 0, 0, 0, DateTimeKind.Utc);
		// 현재 기준 몇번째 주.
		public static int curWeekNum { get { return (int)((DateTime.UtcNow-weekBasis).TotalDays/7); }  }
		// 사용자id.
		public long userid {get;set;}
		// 닉네임.
		public string nickname {get;set;}
		// 전화번호.
		public string phone {get;set;}
		// 페이스북아이디.
		public string facebookid {get;set;}
		// 사진URL.
		public string pictureurl {get;set;}
		// 교회명.
		public string churchname{get;set;}
		// 주소.
		public string address1 {get;set;}
		public string address2 {get;set;}
		public string address3 {get;set;}
		// 총달성한 주수 
		public int weekNum { get; set; }
		// 이번주 최고기록 
		public int thisWeekScore { get; set; }
		// 역대 최고기록
		public int totalScore { get; set; }
		// 도달한 스테이지
		public int stage { get; set; }
		// 사용중인 캐리터 번호
		public int character { get; set; }
		// 채팅허용여부
		public bool allowmsg { get; set; }

		public virtual void Parse(Hashtable table)
		{
			userid = JsonHelper.ReadLong(table, "userid");
			nickname = JsonHelper.ReadString(table, "nickname");
			facebookid = JsonHelper.ReadString(table, "facebookid");
			phone = JsonHelper.ReadString(table, "phone");
			pictureurl = JsonHelper.ReadString(table, "pictureurl");
			churchname = JsonHelper.ReadString(table, "churchname");
			address1 = JsonHelper.ReadString(table, "address1");
			address2 = JsonHelper.ReadString(table, "address2");
			address3 = JsonHelper.ReadString(table, "address3");
			weekNum = JsonHelper.ReadInt(table, "weekNum");
			thisWeekScore = JsonHelper.ReadInt(table, "thisWeekScore");
			totalScore = JsonHelper.ReadInt(table, "totalScore");
			stage = JsonHelper.ReadInt(table, "stage");
			character = JsonHelper.ReadInt(table, "character");
			allowmsg = JsonHelper.ReadBool(table, "allowmsg");
		}

		/// <summary>
		/// This gives thisWeekScore only when it was stamped with the current week; a score from an
		/// earlier week reads as 0.
		/// </summary>
		public int GetThisWeekScore() 
		{
			if(curWeekNum == weekNum)
				return thisWeekScore;
			return 0;
		}
	}

	/// <summary>
    /// 유저 정보를 담는 클래스
    /// </summary>
	public class UserInfo : UserInfo_Simple, ICharacterOwner
	{
		/// <summary>
		/// Minutes needed to regain one life in Respawn.
		/// </summary>
		public static int LifeRespawnDelay = 12;

		// 디바이스 토큰.
		public string devicetoken {get;set;}
		// 보유 빵개수 
		public int bread {get;set;}
		// 보유 생선개수
		public int fish {get;set;}
		// 현재 생명력개수 
		public int egg {get;set;}
		// 생명력이 닫게되는 시간 
		public long eggtime {get;set;}
		// 최대 생명력개수
		public int maxegg {get;set;}
		// 이벤트 회수.
		public int christevent {get;set;}
		public int ownedcharacter { get; set; }

		public int upgrade0 { get; set; }
		public int upgrade1 { get; set; }
		public int upgrade2 { get; set; }

		public bool qt { get; set; }
		public bool notification { get; set; }
		public string language { get; set; }

		public override void Parse(Hashtable table)
		{
			base.Parse(table);

			devicetoken = JsonHelper.ReadString(table, "devicetoken");
			bread = JsonHelper.ReadInt(table, "bread");
			fish = JsonHelper.ReadInt(table, "fish");
			egg = JsonHelper.ReadInt(table, "egg");
			eggtime = JsonHelper.ReadLong(table, "eggtime");
			maxegg = JsonHelper.ReadInt(table, "maxegg");
			christevent = JsonHelper.ReadInt(table, "christevent");
			upgrade0 = JsonHelper.ReadInt(table, "upgrade0");
			upgrade1 = JsonHelper.ReadInt(table, "upgrade1");
			upgrade2 = JsonHelper.ReadInt(table, "upgrade2");
			ownedcharacter = JsonHelper.ReadInt(table, "ownedcharacter");
			qt = JsonHelper.ReadBool(table, "qt");
			notification = JsonHelper.ReadBool(table, "notification");
			language = JsonHelper.ReadString(table, "language");
		}

		/// <summary>
		/// Skips Respawn, so this can be lower than GetLife.
		/// </summary>
		public int GetRawLife() 
		{
			return egg;
		}

		public int GetLife()
		{
			Respawn();
			return egg;
		}

		public void AddLife(int val)
		{
			Respawn();

			egg += val;
		}

		public void ReduceLife(int val)
		{
			Respawn();
			// When a full stock first drops below maxegg, the refill clock restarts from now. For
			// example, with maxegg 5, egg 5 and val 1, eggtime becomes now and egg becomes 4.
			if (egg >= maxegg && egg - val < maxegg) {
				eggtime = DateTime.UtcNow.ToBinary();
			}

			egg -= val;
		}

		public void SetLife(int val)
		{
			Respawn();
			egg = val;
		}

		/// <summary>
		/// eggtime holds DateTime.ToBinary of the last refill point. Whole periods are added,
		/// capped at maxegg, and eggtime advances by exactly those periods so the remainder carries
		/// over. For example, with egg 2, maxegg 5 and 30 minutes elapsed, 30/12 = 2, so egg
		/// becomes 4 and eggtime moves 24 minutes.
		/// </summary>
		private void Respawn()
		{
			// A full or overfull stock does not refill and leaves eggtime unchanged.
			if(egg >= maxegg)
				return;
			var refTime = DateTime.FromBinary(eggtime);
			var min =(int) (DateTime.UtcNow - refTime).TotalMinutes / LifeRespawnDelay;
			if( min + egg > maxegg)
				min = maxegg - egg;

			if( min > 0){
				egg = egg + min;
				eggtime = refTime.AddMinutes(LifeRespawnDelay * min).ToBinary();
			}
		}

		/// <summary>
		/// Overwrites thisWeekScore unconditionally and stamps it with the current week, so
		/// GetThisWeekScore returns it; totalScore only rises.
		/// </summary>
		internal void UpdateHighScore(int newscore)
		{
			thisWeekScore = newscore;
			weekNum = curWeekNum;
			if(newscore > totalScore)
				totalScore = newscore;
		}

		/// <summary>
		/// Bit n of ownedcharacter marks character n as owned; for example, 5 (binary 101) owns
		/// characters 0 and 2.
		/// </summary>
		public bool HasCharacter(int character) { return (ownedcharacter & (1 << character)) > 0; }
		public bool HasAllCharacter()
		{
			// All characters 0 to 11, the low 12 bits, must be set.
			for(int i=0; i<12; i++)
				if(!HasCharacter(i))
					return false;
			return true;
		}

		/// <summary>
		/// Any slot other than 0 to 2 returns -1.
		/// </summary>
		public int GetUpgrade(int slot)
		{
			switch(slot)
			{
				case 0: return upgrade0;
				case 1: return upgrade1;
				case 2: return upgrade2;
				default: return -1;
			}
		}

		/// <summary>
		/// Slots other than 0 to 2 are ignored.
		/// </summary>
		public void SetUpgrade(int slot, int level)
		{
			switch(slot)
			{
				case 0: upgrade0 = level; break;
				case 1: upgrade1 = level; break;
				case 2: upgrade2 = level; break;
			}
		}
	}
}
