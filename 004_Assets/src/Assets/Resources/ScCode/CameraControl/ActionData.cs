/*
 * Holds one step of camera behaviour: an id, an active flag, a type string and a list of string
 * parameters, all starting empty or false.
 */
using System.Collections.Generic;
using UnityEngine;
using Cafe;
using Cafe.Cometd;


///  每步镜头行为数据
public class ActionData
{
    public int		ActionId;					//行为Id		
	public bool		IsActive;					// true 1        false 0
	public string      ActionType;					// 类型
    public List<string> ActionParameter;     // 参数


    public ActionData()
	{
		ActionType = string.Empty;
		IsActive				= false;
        ActionParameter = new List<string>();
    }
}
