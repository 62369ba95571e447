/*
 * Level contract: an IGamePlay object that also exposes its LevelID.
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
	public interface IGameLevel : IGamePlay, IObject
	{
		LevelID LevelId			{ get; }
	}
}
