/*
 * Buff id range, change flags and mask categories. BuffChangFlag counts 1–3 after Unknown, and
 * BuffMaskCate runs 0–5 with Num, 6, as its count.
 */
using Cafe.Core;

namespace Cafe.Model
{
	public enum BuffID
	{
		BuffIdBegin				= 3_000,

		BuffIdMax				= 3128,
	}

	public enum BuffChangFlag
	{
		Unknown					= 0,

		Append,
		Changed,
		Removed
	}

	///////////////////////////////////////////////////////////////////////////
	// buff mask tet cate

	public enum BuffMaskCate
	{
		CheckExclude			= 0,
		CheckDepends,

		ApendExclude,
		AppendTogether,

		RemoveTogether,
		RemoveRecovers,

		Num,
	}
}
