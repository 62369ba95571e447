using Cafe.Core;

namespace Cafe
{
	public interface IGameWorld : IGamePlay, IObject
	{
		///////////////////////////////////////////////////////////////////////////
		IGameLevel			CurrentLevel						{ get; }
		IGameScene			CurrentScene						{ get; }
	}
}
