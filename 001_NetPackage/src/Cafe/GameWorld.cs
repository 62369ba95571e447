/*
 * World contract exposing the current level and current scene as read-only properties.
 */
using Cafe.Core;
using Cafe.World;

namespace Cafe
{
	public interface IGameWorld : IGamePlay, IObject
	{
		///////////////////////////////////////////////////////////////////////////
		IGameLevel			CurrentLevel						{ get; }
		IGameScene			CurrentScene						{ get; }
	}
}
