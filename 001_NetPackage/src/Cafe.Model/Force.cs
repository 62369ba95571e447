/*
 * Force ids, stored as uint. Several names share a value, so C# treats them as aliases: PLAYER
 * equals Undercover, and Pvp3v3AgentMax equals AgentA. Enum.ToString may return either name for
 * such a value.
 */
using Cafe.Core;

namespace Cafe.Model
{
	public enum ForceID : uint
	{
		Misc			= 0,

		Undercover		= 1,

		AgentA			= 2,
		AgentB			= 3,
		AgentC			= 4,
		AgentD			= 5,
		FfaAgentMax		= 6,

		AgentRed		= 11,
		AgentBlue		= 12,

		Pvp3v3AgentMax	= 2,

		// 头顶图标按势力区分（HudComponent）；PLAYER 同 Entity.Iffid 的本地玩家
		PLAYER			= 1,
		NEUTRAL			= 2,
		FRIEND			= 3,
		PARTNER			= 4,
		FOE				= 5,
		GUARDCAPT		= 11,
		FST_EXPERT		= 12,
	}
}
