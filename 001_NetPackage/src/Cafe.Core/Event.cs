/*
 * Contract for an event that carries an integer id and a remote flag.
 */
namespace Cafe.Core
{
	public interface IEvent
	{
		int EventId		{ get; }
		bool Remote		{ get; }
	}
}
