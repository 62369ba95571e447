/*
 * Fallback skill for proto ids the factory does not list, using the "walk" state.
 */
using UnityEngine;

public class TemplateSkill : SuperKungFuSkill {
    public TemplateSkill(AnimatedObject owner, LandemexSkillProtoId skillId):base(owner) {
        ProtoId = skillId;
        SkillState = new AoSkill(owner, "walk");
    }

 }
