/*
 * Singleton that holds a list of spawn unit info. Initialize creates an empty list and then calls
 * LoadTable, which adds nothing. The list is null until Initialize runs, and the setter can swap
 * in another list at any time.
 */
using System.Collections.Generic;

namespace Cafe
{
	public class SpawnSystem : GameSystem.Singleton<SpawnSystem>
	{
		private List<Model.SpawnUnitInfo> _needSpawnUnitInfo;

		public List<Model.SpawnUnitInfo> NeedSpawnNpcInfo {
			get { return _needSpawnUnitInfo; }
			set { _needSpawnUnitInfo = value; }
		}
		public SpawnSystem()
		{

		}

		public override void Initialize()
		{
			base.Initialize();

			_needSpawnUnitInfo = new List<Model.SpawnUnitInfo>();

			LoadTable();
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
		}

		private void LoadTable()
		{
		}
        
	}
}
