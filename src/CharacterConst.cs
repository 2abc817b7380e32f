namespace JesusLib
{
	public enum GameMode
	{
		Link,
		Match3,
	}

	public enum ItemType
	{
		Missionary,         // 종전 자동 악세서리.
		ExtraTime,          // 연장
		FeverMode,          // 연속
		ScoreBonus,         // 보너스
		LastPang,           // 펑
		EasyCombo,          // 콤보
		Hint,               // 힌트

		/// <summary>
		/// Count of item types, not an item itself.
		/// </summary>
		Max,
	}

	public enum PushMsgType
	{
		QT, // qt
		Notice, // 공지사항
		Egg, // 생명력
		RecommendEvent, // 추천이벤트발생
		Test, // 테스트 메세지
	}

	/// <summary>
	/// Exposes the character bit mask.
	/// </summary>
	public interface ICharacterOwner
	{
		int ownedcharacter { get; set; }
	}
}
