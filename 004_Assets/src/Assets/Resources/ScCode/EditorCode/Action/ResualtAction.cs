/*
 * Carries an action's id and whether it has finished back to the code running it.
 */
using UnityEngine;


///  行为 返回结果
public class ResualtAction
{
    public int Id;                      //行为id
    public bool IsOver;                 //结束状态
	public ResualtAction()
	{
        Id         = 0;
		IsOver			=	false;
	}
}
