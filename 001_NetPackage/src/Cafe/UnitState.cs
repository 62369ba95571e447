namespace Cafe
{
	/// <summary>
	/// 单位状态位 (AttrID.State)
	/// </summary>
	public enum UnitState
	{
		UnitState__CORPSE = 6,
	}
}
