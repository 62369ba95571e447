namespace Cafe
{
	public enum ArenaRoleState
	{
		NOT_IN_ARENA = 1,	    // <|- 不在竞技场状态
		IN_QUEUE,			  // <|- 完整匹配到正式战斗匹配中状态
		HOST_OR_COMBAT			// <|- 正式战斗状态
	}
}
