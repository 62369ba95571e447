/*
 * Nested ID enums for many model classes, each reached as Class.ID, such as ItemPrototype.ID or
 * Quest.ID, so ids of different classes stay separate types even though they share one name.
 * Values come from casting numbers read from tables or packets. WGuildBuildingType.ID is the only
 * one here with named members; Entity also carries an EType enum beside its ID.
 */
namespace Cafe.Model
{
	public partial class Award
	{
		public enum ID
		{
		}
	}

	public partial class Entity
	{
		public enum ID
		{
		}

		/// <summary>
		/// A second enum on Entity, separate from Entity.ID, so a type value cannot be used as an
		/// entity id without a cast.
		/// </summary>
		public enum EType
		{
		}
	}

	public partial class EquipInfoList
	{
		public enum ID
		{
		}
	}

	public partial class GoodsInfoList
	{
		public enum ID
		{
		}
	}

	public partial class Guild
	{
		public enum ID
		{
		}
	}

	public partial class GuildAuth
	{
		public enum ID
		{
		}
	}

	public partial class ItemPrototype
	{
		/// <summary>
		/// LevelSystem uses ItemPrototype.ID as the piece identifier: it keys pieces and piece
		/// locations, fills piece-set contents, and 0 means no piece there.
		/// </summary>
		public enum ID
		{
		}
	}

	public partial class Mail
	{
		public enum ID
		{
		}
	}

	public partial class MallShelf
	{
		public enum ID
		{
		}
	}

	public partial class MaskwordLibrary
	{
		public enum ID
		{
		}
	}

	public partial class Merchandise
	{
		public enum ID
		{
		}
	}

	public partial class MessageTip
	{
		public enum ID
		{
		}
	}

	public partial class Module
	{
		public enum ID
		{
		}
	}

	public partial class NpcPrototype
	{
		public enum ID
		{
		}
	}

	public partial class Quest
	{
		public enum ID
		{
		}
	}

	public partial class QuestPrototype
	{
		public enum ID
		{
		}
	}

	public partial class RevivePrototype
	{
		public enum ID
		{
		}
	}

	public partial class SellItem
	{
		public enum ID
		{
		}
	}

	public partial class Shop
	{
		public enum ID
		{
		}
	}

	public partial class ShopMerchandise
	{
		public enum ID
		{
		}
	}

	public partial class ShopMerchandisePrototype
	{
		public enum ID
		{
		}
	}

	public partial class SkillAffect
	{
		public enum ID
		{
		}
	}

	public partial class Statistic
	{
		public enum ID
		{
		}
	}

	public partial class WCooldown
	{
		public enum ID
		{
		}
	}

	public partial class WDojo
	{
		public enum ID
		{
		}
	}

	public partial class WDojoAward
	{
		public enum ID
		{
		}
	}

	public partial class WEquipSet
	{
		public enum ID
		{
		}
	}

	public partial class WExp
	{
		public enum ID
		{
		}
	}

	public partial class WGuide
	{
		public enum ID
		{
		}
	}

	public partial class WGuildAura
	{
		public enum ID
		{
		}
	}

	public partial class WGuildBuilding
	{
		public enum ID
		{
		}
	}

	public partial class WGuildZhanguLevel
	{
		public enum ID
		{
		}
	}

	public partial class WMapMarker
	{
		public enum ID
		{
		}
	}

	public partial class WMsgLoading
	{
		public enum ID
		{
		}
	}

	public partial class WPlot
	{
		public enum ID
		{
		}
	}

	public partial class WQuestDialog
	{
		public enum ID
		{
		}
	}

	public partial class WRealm
	{
		public enum ID
		{
		}
	}

	public partial class WRevive
	{
		public enum ID
		{
		}
	}

	public partial class WShopFashion
	{
		public enum ID
		{
		}
	}

	public partial class WSkillPrototype
	{
		public enum ID
		{
		}
	}

	public partial class WSkillVirtue
	{
		public enum ID
		{
		}
	}

	public partial class WGuildBuildingType
	{
		public enum ID
		{
			/// <summary>
			/// Values 1 to 4 are explicit; 0 has no name, so default(ID) matches no member.
			/// </summary>
			Stone = 1,
			Buff = 2,
			Guard = 3,
			Skill = 4,
		}
	}
}
