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
	}
}
