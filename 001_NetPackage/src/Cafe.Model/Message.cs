/*
 * Message channels: UI channels 1–8, chat channels 11–15, then System 16 and Personal 17.
 */
using Cafe.Core;

namespace Cafe.Model
{
	public enum MessageChannelID
	{
		Notify				= 1,
		Events,
		Billboard,

		Tip,
		Popup,
		Bubble,
		Portrait,
		Speaker,

		World				= 11,
		Scene,
		Near,
		Team,
		Guild,

		System				= 16,
		Personal,
	}
}
