/*
 * Aura categories Ren–Dai are 1–4; Start aliases Ren, and End is one past Dai.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public enum GuildAuraCategory
	{
		None				= 0,

		Ren,
		Du,
		Chong,
		Dai,

		Start				= 1,
		End					= 5,
	}
}
