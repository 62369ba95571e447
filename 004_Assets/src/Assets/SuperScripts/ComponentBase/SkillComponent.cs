/*
 * Holds the kung-fu skill instances equipped on an AnimatedObject, at most one per proto id as
 * resolved by UtilityTool.GetSkillProtoId. AppendSkill reuses a matching instance or creates one
 * through the factory, then runs Load and OnSkillIdChanged before storing it. RemoveSkill removes
 * it and calls Recovery. ChangeKungFuSkill swaps one skill for another. LoadKungFu tracks
 * EquipedKungFuId on its own, without touching the list.
 */
using Cafe;
using Cafe.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SkillComponent : SuperComponent<AnimatedObject>
{
    /// <summary>
    /// Set only by LoadKungFu and never read in this class.
    /// </summary>
    public int EquipedKungFuId;
    public List<SuperKungFuSkill> EquippedKungFuSkills; //已装备的内功技能
    private const float DyingTime = 5f;

    public SkillComponent(AnimatedObject owner) : base(owner)
    {
        EquippedKungFuSkills = new List<SuperKungFuSkill>(); //已装备的内功技能
    }

	public void ResourceDying(float delta)
    {
        for (int i = 0; i < EquippedKungFuSkills.Count; i++)
        {
            SuperKungFuSkill skill = EquippedKungFuSkills[i];
            // Every equipped skill ages here whether used or not, and nothing in this class resets
            // its DyingTimer.
            skill.DyingTimer += delta;
            if (skill.DyingTimer > DyingTime)
            {
                skill.Recovery();
                EquippedKungFuSkills.Remove(skill);
                i++;
            }
        }
    }

    /// <summary>
    /// 技能加载
    /// </summary>
    /// <param name="skillid"> </param>
    /// <returns></returns>
    public SuperKungFuSkill AppendSkill(int skillid)
    {
        SuperKungFuSkill superSkill = GetKungFuSkill(skillid);
        if(superSkill ==null)
        {
            superSkill = SuperKungFuSkill.ObjectFactroy(skillid, this.Owner);
            if (superSkill == null)
            {
                return null;
            }
            // Load and OnSkillIdChanged run before the skill is added, so lookups never see a
            // half-initialised instance.
            superSkill.Load();
            superSkill.OnSkillIdChanged(skillid);
            EquippedKungFuSkills.Add(superSkill);
            return superSkill;
        }
        return superSkill;
    }

    /// <summary>
    /// 技能卸载
    /// </summary>
    /// <param name="skillId"></param>
    public void RemoveSkill(int skillId)
    {
        SuperKungFuSkill skill = GetKungFuSkill(skillId);
        if (skill != null)
        {
            EquippedKungFuSkills.Remove(skill);
            skill.Recovery();
        }
    }

    //获取内功技能
    public SuperKungFuSkill GetKungFuSkill(int skillId)
    {
        // Matching is by proto id, so two skill ids that map to the same proto share one instance.
        int p = UtilityTool.GetSkillProtoId(skillId);
        SuperKungFuSkill skill = EquippedKungFuSkills.FirstOrDefault(p1 => (int)p1.ProtoId ==p);
        return skill;
    }

    public void LoadKungFu( int magicId)
    {

        // Integer division groups ids by thousands. For example, 3001 and 3005 both give 3, so the
        // new id is stored without a proto check. Otherwise the proto must exist, or the old id
        // stays.
        if (magicId / 1000 == EquipedKungFuId / 1000)
        {
            EquipedKungFuId = magicId;
            return;
        }


        WSkillPrototype wSkillPrototype = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)magicId);

        if (wSkillPrototype == null)
            return;


        EquipedKungFuId = magicId;
    }
    /// <summary>
    /// 执行技能手册
    /// </summary>
    /// <param name="newMagicId"></param>
    /// <param name="oldMagicId"></param>
    public bool ChangeKungFuSkill(int newMagicId, int oldMagicId = -1)
    {
        if (newMagicId == oldMagicId)
            return true;

		// If a skill with the new proto id is already equipped, nothing changes and the old skill
		// is kept.
		SuperKungFuSkill skill = GetKungFuSkill(newMagicId);
        if (skill != null)
        {
            return true;
        }
        if (oldMagicId != -1)
        {
            RemoveSkill(oldMagicId);
        }
        AppendSkill(newMagicId);
        // Returns true even when AppendSkill could not create the skill.
        return true;
    }

    public override void Recovery()
    {
        // Recycles each skill but leaves the list intact.
        for (int i = 0; i < EquippedKungFuSkills.Count; i++)
             EquippedKungFuSkills[i].Recovery();
    }

}
