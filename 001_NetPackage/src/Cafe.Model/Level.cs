/*
 * Level type ids grouped by hundreds and tens. Implicit members count on from their block start:
 * Inst1v4 runs 201–209 through Inst1v4Chaos, Inst3v3 301–304, and InstSolo 401–412. Adding a name
 * in the middle of a block therefore renumbers every name after it.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public enum LevelTypeID : uint
	{
		City					= 1,

		WorldPve				= 11,
		WorldPvp				= 12,

		Dojo					= 21,

		Plot					= 51,
		InstSingle				= 52,
		InstMulti				= 53,

		FreeForAll				= 101,
		Pvp3v3					= 102,

        FreeForAllCustom        = 111,
		Pvp3v3Custom			= 112,
		Solo					= 113,

		Inst1v4					= 201,
		Inst1v4Dark,
		Inst1v4Zombie,
		Inst1v4Hero,
		Inst1v4ZombieDark,
		Inst1v4Piece,
		Inst1v4PieceDark,
		Inst1v42undercover,
		Inst1v4Chaos,

		Inst3v3					= 301,
		Inst3v3Piece,
		Inst3v3Dark,
		Inst3v3Team,

		InstSolo				= 401,
		InstSoloFlyer,
		InstSoloIcer,
		InstSoloGangster,
		InstSoloNinja,
		InstSoloDetective,
		InstSoloPoisoner,
		InstSoloInventor,
		InstSoloZombie,
		InstSoloDeath,
		InstSoloDark,
		InstSoloPiece,

		InstCat					= 501,
		InstCatDark				= 502,
		InstCatZombie			= 503,
	};
}
