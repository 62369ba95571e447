/*
 * Five skill kinds that differ only in setup: each constructor stores the proto id and builds an
 * AoSkill for the owner with a state name ("alert", "skill", "kill" or "pick").
 * SuperKungFuSkill.ObjectFactroy decides which one to build. SubmitSkill also starts a
 * three-second loading display on the caster's HUD after the base cast.
 */
using WelvaBex.Managers.Res;
using Cafe;
using Cafe.Model;
using UnityEngine;

/// <summary>
/// 警报内功：发动后可以交给伙伴继续发动，类似：震荡雷，烟雾弹，陷阱等
/// </summary>
public class AlertSkill : SuperKungFuSkill {
    public AlertSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        SkillState = new AoSkill(owner, "alert");
    }
}


public class HeroSkill : SuperKungFuSkill {
    public HeroSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        SkillState = new AoSkill(owner, "skill");
    }
}

public class KillSkill : SuperKungFuSkill {
    public KillSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        SkillState = new AoSkill(owner, "kill");
    }
}

public class PickSkill : SuperKungFuSkill {
    public PickSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        SkillState = new AoSkill(owner, "pick");
    }
}

public class SubmitSkill : SuperKungFuSkill {
    public SubmitSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        // SubmitSkill uses the same "pick" state name as PickSkill.
        SkillState = new AoSkill(owner, "pick");
    }

    public override void CastSkill(Entity target) {
        base.CastSkill(target);
        Character c = Owner as Character;
        // Owners that are not a Character skip the loading display.
        if(c != null) {
            c.HudComponent.DoLoading(3f);
        }
    }

}
