/*
 * Numbers every attribute of roles, items, skills and guild data, and declares the entry interface
 * that reads and writes them. Values are grouped into blocks by hundreds and tens, so a value's
 * range marks its kind. Below 100 are base, health and combat stats and currencies. 101–103 are
 * debug, 301–323 volatile state, and 401–408 guild and team. 601–652 are equipment slots and
 * stones, 701–721 item fields, and 801–813 skills and the skill tree. An IAttrEntry lets a caller
 * address one attribute either by AttrID or by name, and set it from a string or from several
 * numeric types.
 */
using Cafe.Core;
using Cafe.Localization;

namespace Cafe.Model
{
	/// <summary>
	/// Values are explicit and not contiguous: 39 and 41–50 are unassigned, as are the spans
	/// between blocks. Code therefore cannot treat AttrID as a dense index, and a new entry needs
	/// its own unused number inside its block.
	/// </summary>
	public enum AttrID
	{
		///////////////////////////////////////////////////////////////////////////
		// base
		None				= 0,
		Age					= 1,
		Name				= 2,
		Level				= 3,
		Revive				= 4,
		Energy				= 5,
		Virtue				= 6,
		Mp					= 7,

		///////////////////////////////////////////////////////////////////////////
		// health
		HpMax				= 8,
		/// <summary>
		/// Per-part counterparts of HpMax; the current values for the same parts are CurHeadHp,
		/// CurArmHp and CurLegHp, 303–305, in the volatile block.
		/// </summary>
		HeadHp				= 9,
		ArmHp				= 10,
		LegHp				= 11,

		///////////////////////////////////////////////////////////////////////////
		// combat
		Atk					= 12,
		HeadAtk				= 13,
		ArmAtk				= 14,
		LegAtk				= 15,

		Def					= 16,
		HeadDef				= 17,
		ArmDef				= 18,
		LegDef				= 19,

		AttackDelta			= 20,
		HitRecoveryDelta	= 21,

		Dodge				= 22,
		Hit					= 23,
		Parry				= 24,
		Critical			= 25,
		Fortitude			= 26,

		EnergyLevel			= 27,

		// misc
		Sex					= 28,

		HpRegenerate		= 29,
		MpRegenerate		= 30,

		Exp					= 31,
		SkillId				= 32,

		Hero				= 33,
		Skin				= 34,

		EnergyStatus		= 35,

		Badge				= 36,

		Force				= 37,

		BagLevel			= 38,

		///////////////////////////////////////////////////////////////////////////
		// semi-real-time data
		Honor				=40,

		///////////////////////////////////////////////////////////////////////////
		// non-attribute 
		Gold				= 51,
		Silver				= 52,
		Copper				= 53,
		Medal				= 54,

		///////////////////////////////////////////////////////////////////////////
		// no db

		QiMax				= 55,
		QiAtk				= 56,
		QiDef				= 57,

		CritDmg				= 58,
		Contribution		= 59,
		FightPowerCoeff		= 60,

		///////////////////////////////////////////////////////////////////////////
		// debug 

		ShowFlag			= 101,
		Camp				= 102,
		CampType			= 103,

		///////////////////////////////////////////////////////////////////////////
		// volatile
		CurMp				= 301,

		Hp					= 302,
		CurHeadHp			= 303,
		CurArmHp			= 304,
		CurLegHp			= 305,

		Qi					= 306,

		State				= 310,
		Buff				= 312,

		Buff1				= 313,
		Buff2				= 314,
		Buff3				= 315,

		Cd1					= 320,
		Cd2					= 321,
		Cd3					= 322,
		Cd4					= 323,

		///////////////////////////////////////////////////////////////////////////
		// non-db yet
		GuildId				= 401,
		GuildName			= 402,
		InnerBuff			= 403,
		GuildBuff			= 404,

		TeamId				= 405,

		GuildHoner			= 406,
		GuildMoney			= 407,
		GuildHp				= 408,

		///////////////////////////////////////////////////////////////////////////
		// item attribute
		HeadSlot			= 601,
		BodySlot			= 602,
		ArmSlot				= 603,
		LegSlot				= 604,
		AccessorySlot		= 605,
		WeaponSlot			= 606,
		FistSlot			= 607,
		SwordSlot			= 608,
		BladeSlot			= 609,
		SpearSlot			= 610,
		AxeSlot				= 611,
		BowSlot				= 612,
		SlingSlot			= 613,
		FashionSlot1		= 614,
		FashionSlot2		= 615,
		EquipSlot			= 616,
		Stone1				= 650,
		Stone2				= 651,
		Stone3				= 652,

		Id					= 701,
		PrototypeId			= 702,
		Quality				= 703,
		Quantity			= 704,
		Desc				= 705,
		RequiredEnergyLevel	= 706,
		FightPower			= 707,
		AttackSpeed			= 708,
		AttackTime			= 709,
		MoveSpeed			= 710,
		HitRecoveryTime		= 711,
		Cooldown			= 712,
		SellPrice			= 713,
		BuyPrice			= 714,
		OnlineState			= 715,
		OfflineTimestamp	= 716,
		Category			= 717,
		ModelM				= 718,
		ModelF				= 719,
		Equipset			= 720,
		Decompose			= 721,

		///////////////////////////////////////////////////////////////////////////
		// skill attribute
		Fist				= 801,
		Sword				= 802,
		Blade				= 803,
		Spear				= 804,
		Axe					= 805,
		Bow					= 806,
		Sling				= 807,

		///////////////////////////////////////////////////////////////////////////
		// skill tree attribute
		Inner				= 808,
		Barrier				= 809,

		Footwork			= 810,
		Cleave				= 811,
		Fatality			= 812,
		Hadoken				= 813,

		/// <summary>
		/// Max, 814, is one above Hadoken, 813, the highest real value; adding a skill tree entry
		/// past 813 means moving Max up so it stays above every value.
		/// </summary>
		Max					= 814,
	};

	public interface IAttrEntry
	{
		Attr				GetAttribute( AttrID id );
		Attr				GetAttribute( string name );

		/// <summary>
		/// Overloads cover both the AttrID key and the string key, each paired with string, int,
		/// uint, ulong, float and double values, plus one overload that takes a whole Attr.
		/// </summary>
		void				SetAttribute( Attr attr );
		void				SetAttribute( AttrID id, string value );
		void				SetAttribute( AttrID id, int value );
		void				SetAttribute( AttrID id, uint value );
		void				SetAttribute( AttrID id, ulong value );
		void				SetAttribute( AttrID id, float value );
		void				SetAttribute( AttrID id, double value );
		void				SetAttribute( string name, string value );
		void				SetAttribute( string name, int value );
		void				SetAttribute( string name, uint value );
		void				SetAttribute( string name, ulong value );
		void				SetAttribute( string name, float value );
		void				SetAttribute( string name, double value );

		uint				Id							{ get; set; }
		string				Name						{ get; set; }
	}
}
