/*
 * Match modes, numbered 0–3, declared in the Cafe root namespace.
 */
namespace Cafe
{
	public enum MatchMode
	{
		MatchSingle		= 0,

		Match1v4 		= 1,
		Match3v3		= 2,
		MatchOrz		= 3,
	};
}
