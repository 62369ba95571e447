using Cafe.Core;

namespace Cafe
{
	///////////////////////////////////////////////////////////////////////////
	// states
	//
	// 	Init
	// 		|
	// 	PendingLoad
	//		|
	// 	Loading
	// 		|
	// 	Ready
	// 		|
	// 	Entered <--|
	// 		|	   |
	//		| 	Outside
	//		|
	// 	PendingUnload
	// 		|
	// 	Uninitialized
	public enum GamePlayStae
	{
		None					= 0,

		PendingLoad,
		Loading,
		Ready,
		Entered,
		Outside,
		PendingUnload,
	}

	public interface IGamePlay : IObject
	{
		/// state
		GamePlayStae		State								{ get; set; }
	}
}
