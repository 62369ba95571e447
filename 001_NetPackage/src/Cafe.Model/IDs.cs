/*
 * Distinct enum types serve as typed identifiers, so one kind of id cannot be passed as another
 * without a cast, and values come from casting raw numbers. ItemID and GameItemID are 64-bit,
 * which fits LevelSystem's packed count-and-id value.
 */
namespace Cafe
{
	public enum UnitID
	{
	}

	public enum ProtoID
	{
	}
}

namespace Cafe.Model
{
	public enum RoleID
	{
	}

	public enum ItemID : ulong
	{
	}

	public enum GameItemID : ulong
	{
	}

	public enum LevelID
	{
	}

	public enum CampID
	{
	}

	public enum DoodadID
	{
	}

	public enum DoodadProtoID
	{
	}

	public enum PieceSetID
	{
	}

	public enum AchievementID
	{
	}

	public enum AchievementInstID
	{
	}

	public enum BadgeID
	{
	}

	public enum HeroID
	{
	}

	public enum HeroSkinID
	{
	}

	public enum MessageID
	{
	}

	public enum MessageCategoryID
	{
	}

	public enum DailyID
	{
	}

	public enum DailyAwardID
	{
	}

	public enum SettleID
	{
	}

	public enum BuffCategory
	{
	}
}
