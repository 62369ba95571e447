/*
 * Typed view of one role's attributes on top of the generic IAttrEntry. It covers identity and
 * experience, base and combat stats, current hp, state and buffs, guild, currency, map position,
 * title, occupation, VIP, avatar parts and team.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public interface IRoleAttrEntry : IAttrEntry
	{
		/// <summary>
		/// RoleID Id hides the uint Id from IAttrEntry, so implementers need both. Name is
		/// redeclared with the same string type, and one public Name property can satisfy both
		/// declarations.
		/// </summary>
		RoleID			Id							{ get; set; }
		ulong			Exp							{ get; set; }
		uint			Age							{ get; set; }
		string			Name						{ get; set; }
		bool			ShowName					{ get; set; }
		bool			HideName					{ get; set; }

		uint			Level						{ get; set; }
		uint			Revive						{ get; set; }
		uint			Energy						{ get; set; }
		uint			EnergyStatus				{ get; set; }
		uint			Virtue						{ get; set; }
		uint			HpMax						{ get; set; }
		uint			Atk							{ get; set; }
		uint			Def							{ get; set; }
		uint			AttackDelta					{ get; set; }
		uint			Dodge						{ get; set; }
		uint			Hit							{ get; set; }
		uint			Critical					{ get; set; }
		uint			EnergyLevel					{ get; set; }
		uint			Sex							{ get; set; }

		uint			Hp							{ get; set; }
		uint			State						{ get; set; }
		uint			Buff						{ get; set; }
		uint			GuildId						{ get; set; }
		string			GuildName					{ get; set; }
		uint			InnerBuff					{ get; set; }
		uint			GuildBuff					{ get; set; }
		uint			Gold						{ get; set; }
		uint			Silver						{ get; set; }
		uint			Copper						{ get; set; }

		/// <summary>
		/// Position is a uint map id plus float coordinates on that map.
		/// </summary>
		uint			MapId						{ get; set; }
		float			MapX						{ get; set; }
		float			MapY						{ get; set; }

		uint			MagicId						{ get; set; }
		uint			RoleState					{ get; set; }
		uint			OnlineState					{ get; set; }

		uint			FightPower					{ get; set; }

		uint			TitleId						{ get; set; }
		string			Title						{ get; set; }
		bool			ShowTitle					{ get; set; }
		bool			HideTitle					{ get; set; }

		Occup.ID		OccupId						{ get; set; }

		uint			Vip							{ get; set; }

		uint			AvatarHead					{ get; set; }
		uint			AvatarBody					{ get; set; }
		uint			AvatarWeapon				{ get; set; }

		TeamID			TeamId						{ get; set; }
	}
}
