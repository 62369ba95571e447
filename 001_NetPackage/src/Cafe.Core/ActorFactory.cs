/*
 * Contract for a factory that reports the integer type codes it supports.
 */
namespace Cafe.Core
{
	public interface IActorFactory
	{
		int[]				SupportedTypes								{ get; }
	}
}
