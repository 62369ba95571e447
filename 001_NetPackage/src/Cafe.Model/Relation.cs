/*
 * IffID holds a single relation value, while IffCategory flags combine, for example Self | Ally =
 * 3.
 */
using System;

namespace Cafe.Model
{
	public enum IffID
	{
		Neutral		= 0,
		Friendly	= 1,
		Hostile		= 2
	}

	[FlagsAttribute]
	public enum IffCategory
	{
		None		= 0,

		Self		= 0x1,
		Ally		= 0x2,
		Neutral		= 0x4,
		Foe			= 0x8,
	}
}
