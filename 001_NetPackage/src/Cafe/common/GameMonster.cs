/*
 * A GameNPC built from an Npc model, with no behaviour of its own.
 */
using Cafe.Model;

namespace Cafe
{
	public class GameMonster : GameNPC
	{
		#region
		public GameMonster(Npc npc)
			: base(npc)
		{

		}
		#endregion
	}

}
