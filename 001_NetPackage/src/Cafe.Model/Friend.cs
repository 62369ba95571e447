/*
 * Friend categories are bit flags, so Pending | Friend gives 3; friend states run 0–2.
 */
using System;

using Cafe.Core;

namespace Cafe.Model
{
	[FlagsAttribute]
	public enum FriendCategory
	{
		None			= 0,

		Pending			= 0x1,
		Friend			= 0x2,
		Ignored			= 0x4,
	}

	public enum FriendState
	{
		Offline			= 0,
		Online,
		Busy
	}
}
