/*
 * A game scene is both a game play and an object, and is identified by SceneId.
 */
using Cafe.Core;

namespace Cafe
{
	public interface IGameScene : IGamePlay, IObject
	{
		int SceneId				{ get; }
	}
}
