/*
 * Factory contract that turns a GameUnit into a spawned IGameEntity.
 */
namespace Cafe
{
	public interface IGameEntityFactory
	{
		IGameEntity			SpawnEntity( GameUnit unit );
	}
}
