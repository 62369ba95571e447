/*
 * Unit categories and the typed attribute entry for non-player units. UnitCategory spaces kinds by
 * tens: Player 1, Minion–Boss 10–12, Npc and Guildstone 20–21, and Fracture 30. These are followed
 * by Mechanism–Jiguan 40–44, Coin–Buff 53, and Wall–RechargePoint 60–69.
 */
using Cafe.Core;

namespace Cafe.Model
{
	public enum UnitCategory
	{
		Unknown				= 0,

		Player				= 1,

		Minion				= 10,
		Elite				= 11,
		Boss				= 12,

		Npc					= 20,
		Guildstone			= 21,

		Fracture			= 30,

		Mechanism			= 40,
		Mineral				= 41,
		Plant				= 42,
		Treasure			= 43,
		Jiguan				= 44,

		Coin				= 50,
		Prop				= 51,
		Equip				= 52,
		Buff				= 53,

		Wall				= 60,
		Teleport			= 61,
		Trigger				= 62,
		Aura				= 63,
		Trap				= 64,
		Pickup				= 65,
		SpriteNpc			= 66,
		SpineNpc			= 67,
		alertNpc			= 68,
		RechargePoint		= 69,

		/// <summary>
		/// Count, 70, is one above the highest value, not the number of members, because the values
		/// leave gaps; an array indexed by category needs 70 slots.
		/// </summary>
		Count				= 70,
	}

	/// <summary>
	/// Redeclares Id with the UnitID type, which hides IAttrEntry's uint Id. It also adds
	/// prototype, category and camp, and a TargetId that holds a UnitID.
	/// </summary>
	public interface INpcAttrEntry : IAttrEntry
	{
		///////////////////////////////////////////////////////////////////////////
		UnitID				Id 							{ get; set; }
		NpcPrototype.ID		ProtoId						{ get; set; }
		UnitCategory		Category					{ get; set; }
		CampID				CampId						{ get; set; }

		ulong				Exp							{ get; set; }
		ulong				SkillExp					{ get; set; }

		uint				Age							{ get; set; }
		string				Name						{ get; set; }
		bool				ShowName					{ get; set; }
		bool				HideName					{ get; set; }

		uint				Level						{ get; set; }
		uint				Revive						{ get; set; }
		uint				Energy						{ get; set; }
		uint				Virtue						{ get; set; }
		uint				HpMax						{ get; set; }
		uint				Atk							{ get; set; }
		uint				Def							{ get; set; }
		uint				AttackDelta					{ get; set; }
		uint				Dodge						{ get; set; }
		uint				Hit							{ get; set; }
		uint				Critical					{ get; set; }
		uint				EnergyLevel					{ get; set; }
		uint				Sex							{ get; set; }

		uint				Hp							{ get; set; }
		uint				State						{ get; set; }
		uint				Buff						{ get; set; }
		uint				GuildId						{ get; set; }
		string				GuildName					{ get; set; }
		uint				InnerBuff					{ get; set; }
		uint				GuildBuff					{ get; set; }
		uint				Gold						{ get; set; }
		uint				Silver						{ get; set; }
		uint				Copper						{ get; set; }

		uint				MapId						{ get; set; }
		float				MapX						{ get; set; }
		float				MapY						{ get; set; }

		uint				MagicId						{ get; set; }

		uint				FightPower					{ get; set; }

		uint				TitleId						{ get; set; }
		string				Title						{ get; set; }
		bool				ShowTitle					{ get; set; }
		bool				HideTitle					{ get; set; }

		UnitID				TargetId					{ get; set; }
	}
}
