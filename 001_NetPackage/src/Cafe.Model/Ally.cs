/*
 * Ally identifiers; zero, NonAlly, is the only named value.
 */
using System.Net.Sockets;

using Cafe.Core;

namespace Cafe.Model
{
	public enum AllyID
	{
		NonAlly					= 0,
	}
}
