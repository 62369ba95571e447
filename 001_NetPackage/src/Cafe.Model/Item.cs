/*
 * Item categories, qualities and the attribute entry for one item. ItemCategory counts up from
 * Head, 1: the twelve armor, accessory and weapon kinds take 1–12 and the fashion pieces 13–14.
 * Other goods follow, ending at Piece, 29, with Max, 30, one above it. ItemQuality runs from Poor,
 * 0, to Legendary, 5. IItemAttrEntry adds typed item fields to the generic attribute interface.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public enum ItemCategory
	{
		None				=	0,

		Head				=	1,
		Body,
		Arm,
		Leg,
		Accessory,
		Fist,
		Sword,
		Blade,
		Spear,
		Axe,
		Bow,
		Sling,

		FashionHead,
		FashionBody,

		Misc,
		Stone,
		Gem,
		Potion,
		Book,

		Dye,
		Gift,
		Guild,
		Stuck,
		SkillExp,
		Buff,
		Transfer,
		ScriptGoods,

		BagItem,

		Piece,

		Max,
	}

	public enum ItemQuality
	{
		Poor				=	0,
		Normal,
		Good,
		Rare,
		Epic,
		Legendary,
	}

	public interface IItemAttrEntry : IAttrEntry
	{
		/// <summary>
		/// This ItemID Id hides the uint Id of IAttrEntry, so an implementing class must supply
		/// both, at least one of them by explicit interface implementation.
		/// </summary>
		ItemID				Id							{ get; set; }
		ItemPrototype.ID	ProtoId						{ get; set; }
		ItemCategory		Category					{ get; set; }
		uint				EquipSlot					{ get; set; }
		ItemQuality			Quality						{ get; set; }
		uint				Quantity					{ get; set; }
		string				Icon						{ get; set; }
		string				Model						{ get; set; }
		uint				RequiredEnergyLevel			{ get; set; }
		int					RequiredSex					{ get; set; }
		uint				AttackDelta					{ get; set; }
		uint				Dodge						{ get; set; }
		uint				Hit							{ get; set; }
		uint				Critical					{ get; set; }
		uint				Atk							{ get; set; }
		uint				Def							{ get; set; }
		uint				Decompose					{ get; set; }
		uint				EquipSet					{ get; set; }
		uint				SortId						{ get; set; }
		uint				ScriptId					{ get; set; }
		bool				Saleable					{ get; set; }
		bool				Valuable					{ get; set; }
		uint				FuncType					{ get; set; }
		uint				Param1						{ get; set; }
		uint				Param2						{ get; set; }
		uint				Param3						{ get; set; }
		uint				Param4						{ get; set; }
		uint				FightPower					{ get; set; }
		uint				SellPrice					{ get; set; }
		uint				RequiredPlayerLevel			{ get; set; }
	}
}
