/*
 * Team ids, where 0 means no team, and team target categories.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public enum TeamID
	{
		NonTeam					= 0,
	}

	public enum TeamTargetCategory
	{
		None					= 0,

		Instance				= 1,
		Pvp						= 2,
		Other					= 3,
	}
}
