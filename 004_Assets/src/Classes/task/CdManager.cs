/*
 * Tracks skill cooldowns as countdowns. SetCD starts or restarts one per skill id, and Execute
 * subtracts frame time from each and drops those that reach zero. GetTimeBySkill returns null for
 * skills that are not on cooldown.
 */
using System.Collections.Generic;
using UnityEngine;

public class CdManager
{

    List<CdModel> cdList = new List<CdModel>();

    public static CdManager Current;

    public void Execute()
    {
        for (int i = 0; i < cdList.Count; i++)
        {
            cdList[i].endTime -= Time.deltaTime;
            if (cdList[i].endTime <= 0)
            {
                cdList.RemoveAt(i);
                // Steps back after RemoveAt so the item shifted into slot i is not skipped.
                i--;
            }
        }
    }

    public void SetCD(int skillid, float time)
    {
        CdModel model = GetTimeBySkill(skillid);
        if (model == null)
        {
            cdList.Add(new CdModel(time, time, skillid));
        }
        else
        {
            foreach (var i in cdList)
            {
                if (i.skillId == skillid)
                {
                    // A restart keeps the original maxTime, so restarting with a different length
                    // leaves maxTime unchanged.
                    i.endTime = time;
                }
            }
        }
    }

    public void ClearCd()
    {
        cdList.Clear();
    }

    public CdModel GetTimeBySkill(int skillId)
    {
        foreach (var node in cdList)
        {
            if (node.skillId == skillId)
                return node;
        }
        return null;
    }
}

public class CdModel
{
    public float endTime;
    public float maxTime;
    public int skillId;
    public CdModel(float endTime, float maxTime, int skillId)
    {
        this.endTime = endTime;
        this.maxTime = maxTime;
        this.skillId = skillId;
    }
}
